/*
 * Runs the watch-video store. It has four ad slots, and each slot pays coins after a set number of
 * completed views. It also has four in-app coin products. Button names route through BtnClick,
 * which checks connectivity and requests a rewarded ad with the slot number in
 * GlobalConstant.watchVideo. The WatchNSuccess methods count views in Data.Instance and pay
 * reward[n-1] when the count reaches its target. Opening the store pauses the game through
 * Time.timeScale and GlobalConstant.isPause, and closing it resumes play unless it returns to the
 * gun store.
 */
using UnityEngine;
using Assets.Scripts.Shop.InAppShop;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class WatchVideoStore : MonoBehaviour
{

    /// <summary>
    /// numberOfvideo[k] is the number of views slot k needs; reward[0..3] pays the slots and
    /// reward[4..7] are the in-app coin amounts.
    /// </summary>
    public int[] numberOfvideo;
    public int[] reward;
    public Text[] watchvideoCount;
    public Text[] TotalWatchVideoText;
    public Text[] rewardText;
    public Text money;
    public GameObject videoStore;
    public GameObject mainPannel;
    public SoundManger soundmanager;
    MyIAPManager inAppScript;
    public GameObject erroPanel;
    public GameObject gunStore;
    public GameUI gameUI;
    /// <summary>
    /// Awake overwrites this each time, so it points to the last store that awoke.
    /// </summary>
    public static WatchVideoStore Instance;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        soundmanager = FindObjectOfType<SoundManger>();
        // Shows the saved view count of each of the four slots.
        watchvideoCount[0].text = Data.Instance.GetWatchVideo1() + "";
        watchvideoCount[1].text = Data.Instance.GetWatchVideo2() + "";
        watchvideoCount[2].text = Data.Instance.GetWatchVideo3() + "";
        watchvideoCount[3].text = Data.Instance.GetWatchVideo4() + "";
        money.text = Data.Instance.GetCoins() + "";
        TotalWatchVideoText[0].text = numberOfvideo[0] + "";
        TotalWatchVideoText[1].text = numberOfvideo[1] + "";
        TotalWatchVideoText[2].text = numberOfvideo[2] + "";
        TotalWatchVideoText[3].text = numberOfvideo[3] + "";
        // Writes a "$"-prefixed label for every reward entry, including the in-app amounts, so
        // rewardText needs at least as many entries as reward. The isGunStor flag is cleared
        // inside the loop, so it is left unchanged when reward is empty.
        for (int i = 0; i <= reward.Length - 1; i++)
        {
            rewardText[i].text = "$" + reward[i] + "";
            GlobalConstant.isGunStor = false;
        }
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
    }
    /// <summary>
    /// Refreshes the balance each time the store object is enabled again.
    /// </summary>
    private void OnEnable()
    {
        money.text = Data.Instance.GetCoins() + "";

    }
    void Update()
    {

    }
    /// <summary>
    /// Adds one view to slot 1, and when the count equals numberOfvideo[0], pays reward[0] and
    /// resets the count. For example, with a target of 3 and a reward of 100, the third call adds
    /// 100 coins and shows 0.
    /// </summary>
    public void Watch1Success()
    {
        Data.Instance.SetWatchVideo1(Data.Instance.GetWatchVideo1() + 1);
        if (Data.Instance.GetWatchVideo1() == numberOfvideo[0])
        {
            Data.Instance.SetCoins(Data.Instance.GetCoins() + reward[0]);
            Data.Instance.SetWatchVideo1(0);

        }
        watchvideoCount[0].text = Data.Instance.GetWatchVideo1() + "";
        money.text = Data.Instance.GetCoins() + "";
        // Also updates the balance on gameUI's panel, so both displays agree.
        gameUI.panels.money.text = Data.Instance.GetCoins() + "";
    }
    /// <summary>
    /// Same counting as slot 1, using index 1, with an added debug print of InAppsData.isWatched.
    /// </summary>
    public void Watch2Success()
    {
        print(InAppsData.isWatched + "Iswatch");
        Data.Instance.SetWatchVideo2(Data.Instance.GetWatchVideo2() + 1);
        if (Data.Instance.GetWatchVideo2() == numberOfvideo[1])
        {
            Data.Instance.SetCoins(Data.Instance.GetCoins() + reward[1]);
            Data.Instance.SetWatchVideo2(0);

        }
        watchvideoCount[1].text = Data.Instance.GetWatchVideo2() + "";
        money.text = Data.Instance.GetCoins() + "";
        gameUI.panels.money.text = Data.Instance.GetCoins() + "";
    }
    /// <summary>
    /// Same counting as slot 1, using index 2.
    /// </summary>
    public void Watch3Success()
    {
        Data.Instance.SetWatchVideo3(Data.Instance.GetWatchVideo3() + 1);
        if (Data.Instance.GetWatchVideo3() == numberOfvideo[2])
        {
            Data.Instance.SetCoins(Data.Instance.GetCoins() + reward[2]);
            Data.Instance.SetWatchVideo3(0);

        }
        watchvideoCount[2].text = Data.Instance.GetWatchVideo3() + "";
        money.text = Data.Instance.GetCoins() + "";
        gameUI.panels.money.text = Data.Instance.GetCoins() + "";
    }
    /// <summary>
    /// Same counting as slot 1, using index 3, with the same debug print.
    /// </summary>
    public void Watch4Success()
    {
        print(InAppsData.isWatched + "Iswatch");
        Data.Instance.SetWatchVideo4(Data.Instance.GetWatchVideo4() + 1);
        if (Data.Instance.GetWatchVideo4() == numberOfvideo[3])
        {
            Data.Instance.SetCoins(Data.Instance.GetCoins() + reward[3]);
            Data.Instance.SetWatchVideo4(0);

        }
        watchvideoCount[3].text = Data.Instance.GetWatchVideo4() + "";
        money.text = Data.Instance.GetCoins() + "";
        gameUI.panels.money.text = Data.Instance.GetCoins() + "";
    }
    /// <summary>
    /// Names must match exactly; an unknown name does nothing and plays no click sound.
    /// </summary>
    public void BtnClick(string name)
    {
        switch (name)
        {

            case "watc1":
                // Only the NotReachable state shows the error panel; any other reachability state
                // requests an ad.
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    erroPanel.SetActive(true);
                }
                else
                {
                    ShowRewardedAd();
                    GlobalConstant.watchVideo = 1;
                }
                soundmanager.BtnClickSound();
                break;
            case "watc2":
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    erroPanel.SetActive(true);
                }
                else
                {
                    ShowRewardedAd();
                    GlobalConstant.watchVideo = 2;
                }
                soundmanager.BtnClickSound();
                break;
            case "watc3":
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    erroPanel.SetActive(true);
                }
                else
                {
                    GlobalConstant.watchVideo = 3;
                    ShowRewardedAd();
                }
                soundmanager.BtnClickSound();
                break;
            case "watc4":
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    erroPanel.SetActive(true);
                }
                else
                {
                    GlobalConstant.watchVideo = 4;
                    ShowRewardedAd();
                }
                soundmanager.BtnClickSound();
                break;
            case "BtnWatchVideoPannel":
                money.text = Data.Instance.GetCoins() + "";
                // Opening the store freezes scaled time and sets isPause; btnCancel undoes both
                // only on the main-panel branch.
                Time.timeScale = 0;
                GlobalConstant.isPause = true;
                videoStore.SetActive(true);
                mainPannel.SetActive(false);

                soundmanager.BtnClickSound();
                break;
            case "btnCancel":
                // When isGunStor is set, closing returns to the gun store and clears the flag,
                // leaving timeScale and isPause as they were.
                if (GlobalConstant.isGunStor)
                {
                    GlobalConstant.isGunStor = false;
                    videoStore.SetActive(false);
                    gunStore.SetActive(true);
                }
                else
                {
                    GlobalConstant.isPause = false;
                    Time.timeScale = 1;
                    videoStore.SetActive(false);
                    mainPannel.SetActive(true);

                }
                soundmanager.BtnClickSound();
                break;
            case "btnErrorOk":
                erroPanel.SetActive(false);
                soundmanager.BtnClickSound();
                break;
        }
    }
    /// <summary>
    /// Product ids 0 to 3 pay reward[4] to reward[7]; any other id only plays the click sound.
    /// </summary>
    public void InAppBuutonClick(int id)
    {
        soundmanager.BtnClickSound();
        switch (id)
        {
            case 0:
                InApp(id, reward[4]);
                break;
            case 1:
                InApp(id, reward[5]);
                break;
            case 2:
                InApp(id, reward[6]);
                break;
            case 3:
                InApp(id, reward[7]);
                break;
        }
    }
    /// <summary>
    /// id selects both the purchaseIDController entry and the product; coins is passed on to
    /// BuyProductID.
    /// </summary>
    public void InApp(int id, int coins)
    {
        inAppScript.BuyProductID(MyIAPManager.purchaseIDController[id].purchaseID, coins);
    }
    /// <summary>
    /// Same provider order as VehicleSelection: Unity Ads, AppLovin, then Vungle, and nothing if
    /// none is ready.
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
            Vungle.playAd(VungleScript.vunglePlacementID);
            VungleScript.rewardedAd = true;
            AppController.adShowing = true;
            AudioListener.volume = 0;
        }
    }
    /// <summary>
    /// A finished Unity Ads view is passed to InAppsData.RewardedAdWatched; other results are only
    /// logged.
    /// </summary>
    void HandleShowResult(ShowResult result)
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
}
