/*
 * Drives a character-selection menu. It keeps one current index that moves the main-menu camera
 * between positions in camePosList, and it toggles each character's buy, price, select and lock
 * objects according to the purchased list read from Data.Instance. Start fills the purchased list
 * and coin count and finds the sound manager and IAP manager, which the button handlers then rely
 * on. Buying deducts coins and appends the index to the stored purchased list. Selecting stores
 * the player index both in Data.Instance and in PlayerPrefs. Update refreshes the arrow buttons,
 * coin text and loading bar every frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class ObjectSelection : MonoBehaviour
{
    public GameObject[] character;
    public GameObject[] bg;
    public int[] price;
    /// <summary>
    /// Current character position, kept between 0 and character.Length - 1 by nextButton and
    /// PreviousButton; Update hides the arrow at each end.
    /// </summary>
    int index;
    public GameObject BtnNext;
    public GameObject BtnPrevious;

    public GameObject errorPannel;
    public GameObject[] buyButton;
    public GameObject[] pricePannel;
    public GameObject[] selectButton;
    public GameObject modePannel;
    public GameObject characterSlection;
    public Image loadingbar;

    public Text totalCoins;
    public Text priceText;
    SoundManger soundManager;
    int t_Coins;
    public Transform[] camePosList;
    public MainMenuCamera mainMenuCamera;
    MyIAPManager inAppScript;

    public GameObject charaterSelectionCamera;
    public GameObject vehicleSelectionCamera;

    public GameObject vehicleSelectionPannel;
    public int[] purchasePlayer;
    public GameObject[] LockPlayer;

   /// <summary>
   /// Set by SelectBtn; while true, Update grows loadingbar by 0.01 each frame until the fill
   /// reaches 0.9.
   /// </summary>
   bool isLoading;

    //Vehicle Select
    public GameObject UnloackAllbutton;

    void Start()
    {
        purchasePlayer = Data.Instance.GetPurchasedPlayer();
        t_Coins = Data.Instance.GetCoins();
        totalCoins.text = Data.Instance.GetCoins() + "";

        soundManager = FindObjectOfType<SoundManger>();
        mainMenuCamera.target = camePosList[0];

       

        // Each stored purchased value is used directly as an index into LockPlayer, so it must be
        // below LockPlayer.Length; the loop hides the lock of every owned character.
        for (int i = 0; i < purchasePlayer.Length; i++)
        {
            LockPlayer[purchasePlayer[i]].SetActive(false);

            print("lock");
        }

        // Needs a scene object named "MyIAPManager" that carries the MyIAPManager component;
        // UnlockAll calls through this reference.
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
    }


    /// <summary>
    /// Returns the menu to the first character: the camera goes to position 0, the stored player is
    /// reset to 0 and the coin text is refreshed.
    /// </summary>
    public void ResetCameraPos()
    {
        mainMenuCamera.target = camePosList[0];
        Data.Instance.SetPlayer(0);
        t_Coins = Data.Instance.GetCoins();
        totalCoins.text = Data.Instance.GetCoins() + "";
        index = 0;
        print(Data.Instance.GetPlayer());
        print(Data.Instance.GetPurchasedPlayer());
    }

  
    public void CharacterBtn(int IndexNum)
    {
        // The bound is bg.Length, while next and previous use character.Length. Index is stored
        // after the check, so an out-of-range value leaves index as it was.
        if (IndexNum > bg.Length - 1)
        {
            IndexNum = bg.Length - 1;
            return;
        }
        index = IndexNum;
        mainMenuCamera.target = camePosList[IndexNum];
        Data.Instance.SetPlayer(IndexNum);
        soundManager.BtnClickSound();
    }
    public void nextButton()
    {
        // The index is incremented before the clamp. With 4 characters and index 3, index becomes
        // 4, is put back to 3, and the method returns without moving the camera or playing a
        // sound.
        index++;
        if (index > character.Length - 1)
        {
            index = character.Length - 1;
            return;
        }
        mainMenuCamera.target = camePosList[index];
        ShowPlayer1(index);
        soundManager.BtnClickSound();
    }
    public void PreviousButton()
    {
        index--;
        if (index < 0)
        {
            index = 0;
            return;
        }
        mainMenuCamera.target = camePosList[index];
        ShowPlayer1(index);
        soundManager.BtnClickSound();
    }
    /// <summary>
    /// Scratch list, rebuilt from the stored purchased array on each successful Buy.
    /// </summary>
    List<int> purchasePlayerlist = new List<int>();
    public void Buy(int index)
    {
        // A purchase needs strictly more coins than the price: with a price of 100 and 100 coins,
        // the error panel is shown.
        if (price[index] >= Data.Instance.GetCoins())
        {
            errorPannel.SetActive(true);
        }
        else
        {

            // The stored array is copied to a list, the index is appended and the list is written
            // back. Add does not check whether the index is already present.
            purchasePlayerlist = Data.Instance.GetPurchasedPlayer().ToList();

            purchasePlayerlist.Add(index);
            Data.Instance.SetPurchasedPlayer(purchasePlayerlist.ToArray());
            LockPlayer[index].SetActive(false);

            // Coins are read again after the purchase is stored, then reduced by the price.
            Data.Instance.SetCoins(Data.Instance.GetCoins() - price[index]);
            buyButton[index].SetActive(false);
            pricePannel[index].SetActive(false);
            selectButton[index].SetActive(true);
        }
        soundManager.BtnClickSound();
    }
    void Update()
    {
        if (index == character.Length - 1)
        {
            BtnNext.SetActive(false);
        }
        else
        {
            BtnNext.SetActive(true);
        }
        if (index == 0)
        {
            BtnPrevious.SetActive(false);
        }
        else
        {
            BtnPrevious.SetActive(true);
        }
        // Refreshed every frame, so coin changes made by Buy or by any other code show up without
        // an explicit update.
        totalCoins.text = Data.Instance.GetCoins() + "";

        if (isLoading)
        {
            // From an empty bar at 0.01 per frame, the fill reaches 0.9 after about 90 frames;
            // then the flag clears and the bar stops growing.
            loadingbar.fillAmount += 0.01f;
        }
        if (loadingbar.fillAmount >=0.9f)
        {
            isLoading = false;
        }
    }

    public void CancelBtn()
    {
        errorPannel.SetActive(false);
        soundManager.BtnClickSound();
    }

    public void WatchVideo()
    {
    }


    public void SelectBtn()
    {
        soundManager.BtnClickSound();
        // Starts the loading-bar fill in Update while "LoadingScene" loads asynchronously.
        isLoading = true;

        Application.LoadLevelAsync("LoadingScene");
    }



    public void BtnWatchVideo()
    {
        ShowRewardedAd();
        // Set right after the request, whether or not any provider actually showed an ad.
        GlobalConstant.watchVideo = 5;
        soundManager.BtnClickSound();
    }



    public void ShowRewardedAd()
    {
        // Providers are tried in this order, and if none is ready nothing happens. Only the Unity
        // Ads path reports its outcome through HandleShowResult; the Vungle path sets flags and
        // mutes the audio listener instead.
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
            Vungle.playAd(VungleScript.vunglePlacementID);
            VungleScript.rewardedAd = true;
            AppController.adShowing = true;
            AudioListener.volume = 0;
        }
    }


    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Only a finished ad grants the reward; skipped and failed results are just
                // logged.
                InAppsData.RewardedAdWatched();
               Debug.Log("The ad was successfully shown.");
                break;
            case ShowResult.Skipped:
               Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
               Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    public void UnlockAll()
    {
        // Buys the product stored at entry 5 of purchaseIDController.
        inAppScript.BuyProductID(MyIAPManager.purchaseIDController[5].purchaseID, 0);
        soundManager.BtnClickSound();
    }

    /// <summary>
    /// Looks up player1 in the purchased list. If it is absent (-1), the buy button, price panel
    /// and lock are shown and the select button is hidden; if it is owned, the reverse happens.
    /// Then only bg[player1] stays active, so 2 leaves bg[2] on. nextButton and PreviousButton both
    /// route through here.
    /// </summary>
    public void ShowPlayer1(int player1)
    {
        purchasePlayer = Data.Instance.GetPurchasedPlayer();
        int indexPlayer = System.Array.IndexOf(purchasePlayer, player1);
        if (indexPlayer == -1)
        {
            buyButton[player1].SetActive(true);
            pricePannel[player1].SetActive(true);
            selectButton[player1].SetActive(false);
            LockPlayer[player1].SetActive(true);
        }
        else
        {
            buyButton[player1].SetActive(false);
            pricePannel[player1].SetActive(false);
            selectButton[player1].SetActive(true);
            LockPlayer[player1].SetActive(false);
        }
        soundManager.BtnClickSound();

        for (int i = 0; i < bg.Length; i++)
        {
            if (i == player1)
            {
                bg[i].SetActive(true);
            }
            else
            {
                bg[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Same toggling as ShowPlayer1, but the click sound plays after the background loop.
    /// </summary>
    public void ShowPlayer2(int player2)
    {
        purchasePlayer = Data.Instance.GetPurchasedPlayer();
        int indexPlayer = System.Array.IndexOf(purchasePlayer, player2);
        if (indexPlayer == -1)
        {
            buyButton[player2].SetActive(true);
            pricePannel[player2].SetActive(true);
            selectButton[player2].SetActive(false);
            LockPlayer[player2].SetActive(true);
        }
        else
        {
            buyButton[player2].SetActive(false);
            pricePannel[player2].SetActive(false);
            selectButton[player2].SetActive(true);
            LockPlayer[player2].SetActive(false);
        }
        for (int i = 0; i < bg.Length; i++)
        {
            if (i == player2)
            {
                bg[i].SetActive(true);
            }
            else
            {
                bg[i].SetActive(false);
            }
        }
        soundManager.BtnClickSound();
    }
    /// <summary>
    /// Same toggling as ShowPlayer2, for the value in player3.
    /// </summary>
    public void ShowPlayer3(int player3)
    {
        purchasePlayer = Data.Instance.GetPurchasedPlayer();
        int indexPlayer = System.Array.IndexOf(purchasePlayer, player3);
        if (indexPlayer == -1)
        {
            buyButton[player3].SetActive(true);
            pricePannel[player3].SetActive(true);
            selectButton[player3].SetActive(false);
            LockPlayer[player3].SetActive(true);
        }
        else
        {
            buyButton[player3].SetActive(false);
            pricePannel[player3].SetActive(false);
            selectButton[player3].SetActive(true);
            LockPlayer[player3].SetActive(false);
        }
        for (int i = 0; i < bg.Length; i++)
        {
            if (i == player3)
            {
                bg[i].SetActive(true);
            }
            else
            {
                bg[i].SetActive(false);
            }
        }
        soundManager.BtnClickSound();
    }
    public void SelectPlayer(int selectplayerindex)
    {
      
        Data.Instance.SetPlayer(selectplayerindex);
        // Relabels the first child Text of each select button: the chosen one reads "Selected" and
        // all others read "Select".
        for (int i = 0; i < selectButton.Length; i++)
        {
            if (i == selectplayerindex)
            {
                selectButton[selectplayerindex].transform.GetChild(0).GetComponent<Text>().text = "Selected";
            }
            else
            {
                selectButton[i].transform.GetChild(0).GetComponent<Text>().text = "Select";
            }
        }

        // Also saved under the PlayerPrefs key "Player", separately from Data.Instance.
        PlayerPrefs.SetInt("Player", selectplayerindex);
        soundManager.SelectedClick();
    }
     
}
