/*
 * Runs the vehicle selection screen. It shows one model at a time, and reads the owned car indexes
 * and the coin balance from Data.Instance. It switches between the buy-and-price controls and the
 * select control depending on ownership, takes coins when a car is bought, and writes the chosen
 * car to GlobalConstant.selectCarIndex. The index field ties the calls together: VehicleBtn sets
 * it, and Buy and SelectBtn act on it. Until VehicleBtn runs, they use index 0. The screen also
 * starts rewarded ads and the unlock-all in-app purchase.
 */
using Assets.Scripts.Shop.InAppShop;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour
{
    /// <summary>
    /// vehicleModel and price are parallel arrays: price[i] is the cost of vehicleModel[i], and the
    /// saved purchase list stores these positions.
    /// </summary>
    public GameObject[] vehicleModel;
    public int[] price;
    /// <summary>
    /// Index of the model last shown by VehicleBtn; Buy and SelectBtn read it, and it is 0 until
    /// VehicleBtn is first called.
    /// </summary>
    int index;
    public GameObject errorPannel;
    public GameObject buyButton;
    public GameObject pricePannel;
    public GameObject selectButton;
    public GameObject modePannel;
    public GameObject vehiclelSlectionPannel;
    public GameObject characterSelectionPannel;
    public GameObject unlockAllBtn;
    public Text totalCoins;
    public Text priceText;
    SoundManger soundManager;
    int t_Coins;
    public GameObject charaterSelectionCamera;
    public GameObject vehicleSelectionCamera;
    MyIAPManager inAppScript;
    /// <summary>
    /// Cached copy of the owned indexes, refreshed in Start, UnlockAllCars and VehicleBtn, and read
    /// every frame by Update.
    /// </summary>
    int[] purchasedCarList;
    List<int> purcaseCarindexList = new List<int>();
    public Transform activePos;
    private bool isLoading;

    #region MonoBehavior Core Methods
    void Start()
    {


        purchasedCarList = Data.Instance.GetPurchaseCarList();
        t_Coins = Data.Instance.GetCoins();
        totalCoins.text = Data.Instance.GetCoins() + "";
        soundManager = FindObjectOfType<SoundManger>();

        // The scene must contain an object named exactly MyIAPManager that carries a MyIAPManager
        // component.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        // Compares only the number of owned indexes against the number of models, not which
        // indexes they are.
        if (purchasedCarList.Length >= vehicleModel.Length)
        {
            unlockAllBtn.SetActive(false);
        }
    }
    public void UnlockAllCars()
    {
        // Each missing index is appended and saved at once, so the list is read again on the next
        // pass and includes earlier additions; with 3 models and {0} owned, the result is {0,1,2}.
        for (int i = 0; i < vehicleModel.Length; i++)
        {

            purchasedCarList = Data.Instance.GetPurchaseCarList();
            int purchasedIndex = Array.IndexOf(purchasedCarList, i);

            if (purchasedIndex == -1)
            {
                purcaseCarindexList = Data.Instance.GetPurchaseCarList().ToList();
                purcaseCarindexList.Add(i);
                Data.Instance.SetPurchasedCarList(purcaseCarindexList.ToArray());
                // These controls belong to the shown model, which is owned after this loop, so the
                // select control replaces buy and price.
                buyButton.SetActive(false);
                pricePannel.SetActive(false);
                selectButton.SetActive(true);
            }
            unlockAllBtn.SetActive(false);
        }
    }
    public void VehicleBtn(int IndexNum)
    {
        // An index past the last model returns without changing the view or index.
        if (IndexNum > vehicleModel.Length - 1)
        {
            IndexNum = vehicleModel.Length - 1;
            return;
        }
        index = IndexNum;
        // Every model is hidden first, so only the chosen one is visible, and it is moved to
        // activePos.
        for (int i = 0; i <= vehicleModel.Length - 1; i++)
        {
            vehicleModel[i].SetActive(false);
        }
        vehicleModel[IndexNum].SetActive(true);
        vehicleModel[IndexNum].transform.position = activePos.position;
        purchasedCarList = Data.Instance.GetPurchaseCarList();
        // Array.IndexOf returns -1 for an index not in the list, which shows the buy control and
        // its price; any other result shows the select control.
        int purchasedIndex = Array.IndexOf(purchasedCarList, IndexNum);

        if (purchasedIndex == -1)
        {
            buyButton.SetActive(true);
            pricePannel.SetActive(true);
            selectButton.SetActive(false);
            priceText.text = price[IndexNum] + "";
        }
        else
        {
            buyButton.SetActive(false);
            pricePannel.SetActive(false);
            selectButton.SetActive(true);
        }


        soundManager.BtnClickSound();

    }
    public void Buy()
    {
        // A purchase goes through when the price equals the balance: with price 500 and 500 coins,
        // the car is added and the balance becomes 0.
        if (price[index] > Data.Instance.GetCoins())
        {
            errorPannel.SetActive(true);
        }
        else
        {
            // The list is reloaded from Data before appending, so purchases saved elsewhere are
            // kept.
            purcaseCarindexList = Data.Instance.GetPurchaseCarList().ToList();
            purcaseCarindexList.Add(index);
            Data.Instance.SetPurchasedCarList(purcaseCarindexList.ToArray());
            Data.Instance.SetCoins(Data.Instance.GetCoins() - price[index]);
            buyButton.SetActive(false);
            pricePannel.SetActive(false);
            selectButton.SetActive(true);
        }

        totalCoins.text = Data.Instance.GetCoins() + "";
        soundManager.BtnClickSound();

    }
    /// <summary>
    /// Every frame, the unlock-all check is repeated against the cached list and the coin text is
    /// rewritten, so balance changes made by other code appear here too.
    /// </summary>
    private void Update()
    {
        if (purchasedCarList.Length >= vehicleModel.Length)
        {
            unlockAllBtn.SetActive(false);
        }
        totalCoins.text = Data.Instance.GetCoins() + "";

    }
    public void CancelBtn()
    {
        errorPannel.SetActive(false);
        soundManager.BtnClickSound();
    }
    public void SelectBtn()
    {
        modePannel.SetActive(true);
        vehiclelSlectionPannel.SetActive(false);
        soundManager.BtnClickSound();
        // Stores the shown index, not an ownership-checked one, as the selected car.
        GlobalConstant.selectCarIndex = index;
    }
    public void BtnBack()
    {
        vehiclelSlectionPannel.SetActive(false);
        characterSelectionPannel.SetActive(true);
        vehicleSelectionCamera.SetActive(false);
        // Returns to character selection by swapping both the panels and the cameras.
        charaterSelectionCamera.SetActive(true);
    }
    #endregion

    #region Rewarded Ads
    public void BtnWatchVideo()
    {
        ShowRewardedAd();
        // Value 5 tags this screen's request; the video store uses 1 to 4 for its slots.
        GlobalConstant.watchVideo = 5;
        soundManager.BtnClickSound();
    }
    /// <summary>
    /// Tries the providers in a fixed order: the Unity Ads "rewardedVideo" placement, then the
    /// AppLovin rewarded interstitial, then Vungle. If none is ready, nothing is shown.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
        else if (Vungle.isAdvertAvailable(VungleScript.vunglePlacementID))
        {
            // On the Vungle path, flags are set on VungleScript and AppController, and the audio
            // listener is muted.
            Vungle.playAd(VungleScript.vunglePlacementID);
            VungleScript.rewardedAd = true;
            AppController.adShowing = true;
            AudioListener.volume = 0;
        }
    }
    /// <summary>
    /// Only the Unity Ads path reports here; Finished calls InAppsData.RewardedAdWatched, while
    /// Skipped and Failed only log.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                {
                    InAppsData.RewardedAdWatched();
                    Debug.Log("The ad was successfully shown.");
                    break;
                }
            case ShowResult.Skipped:
                {
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                }
            case ShowResult.Failed:
                {
                    Debug.LogError("The ad failed to be shown.");
                    break;
                }
        }
    }
    #endregion
    public void UnlockAllCarBtn()
    {
        // Unlock-all uses entry 7 of purchaseIDController and passes 0 as the coin amount.
        inAppScript.BuyProductID(MyIAPManager.purchaseIDController[7].purchaseID, 0);
        soundManager.BtnClickSound();
    }
}
