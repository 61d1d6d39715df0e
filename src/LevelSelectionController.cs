/*
 * Runs the challenge selection panel. Each level button and lock image is enabled according to
 * whether that index appears in the unlocked mission list stored by Data. Picking a level shows
 * its objective text, then either the start button or the locked image with a purchase button.
 * Starting copies that level's target kill count into GlobalConstant and loads the loading scene,
 * and UnlockAllLevel stores every index as unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class LevelSelectionController : MonoBehaviour
{
    /// <summary>
    /// levelButtons, locksImg and targetKill are matched by level index, so locksImg must be at
    /// least as long as levelButtons.
    /// </summary>
    public Button[] levelButtons;
    public GameObject[] locksImg;
    private int unlocklevel;
    private int currentlevel;
    public GameObject modeSelection, challangeSelection;
    public Text missionObjectiveText;
    public GameObject StartButton, LockMissionImage;
    public int[] unlockMissionList;

    public GameObject InAppButton;
    MyIAPManager inAppScript;

    /// <summary>
    /// Indexed by the level number passed to levelBtnClick; entry 0 is shown at Start.
    /// </summary>
    string[] missionObjective = {"Challange# 1 \nFind 5 Ring and cross it",
                                "Case#2\n Destroy 10 flying car in the air",
                                "Case#3\n kill 4 gangster which are on air city",
                                "Case#4\n Destroy a gangster cargo airplane",
                                "Case#5\n Destroy black mafia’s car which are supplying the drugs in city",
                                "Case#6\n Save your friend from gangster, which are on building's roof helipad place",
                                 "Case#7\n Find a truck with full of illegal weapon destroy all weapon",
                                 "Case#8\n Destroy 10 flying cars in 1 mint"};
    /// <summary>
    /// Stored as the unlock list by UnlockAllLevel, which marks indices 0 to 9 as unlocked.
    /// </summary>
    int[] totalLevel = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };

    public int[] targetKill;

    SoundManger soundManager;
    // Start is called before the first frame update
    void Start()
    {
        missionObjectiveText.text = missionObjective[0];

        UnlockLevel();
        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        soundManager = FindObjectOfType<SoundManger>();
    }
    public void InAppUnlockAllMissionBtn()
    {
        inAppScript.BuyProductID(MyIAPManager.purchaseIDController[4].purchaseID,0);
        soundManager.BtnClickSound();

    }
    void UnlockLevel()
    {
        unlockMissionList = Data.Instance.GetUnlockMissionList();

        for (int i = 0; i < levelButtons.Length; i++)
        {

            // A button unlocks when its index appears anywhere in the stored list, so order and
            // duplicates don't matter. Example: the list {0, 2} unlocks buttons 0 and 2 and locks
            // button 1.
            int index = System.Array.IndexOf(unlockMissionList, i);
            if (index == -1)
            {
                levelButtons[i].interactable = false;
                    locksImg[i].SetActive(true);        
            }
            else
            {
                levelButtons[i].interactable=true;
                
                locksImg[i].SetActive(false);
            }
        }
    }
    
    public void UnlockAllLevel()
    {
        Data.Instance.SetUnlockMissionList(totalLevel);
        unlockMissionList = Data.Instance.GetUnlockMissionList();
        // After all ten indices are stored, the buy button and lock image are hidden once the list
        // covers every button; with more than ten buttons, the buy button stays visible.
        if (unlockMissionList.Length >= levelButtons.Length)
        {
            InAppButton.SetActive(false);
            LockMissionImage.SetActive(false);
            StartButton.SetActive(true);
        }
        else
        {
            InAppButton.SetActive(true);
        }

        for (int i = 0; i < levelButtons.Length; i++)
        {

            int index = System.Array.IndexOf(unlockMissionList, i);
            if (index == -1)
            {
                levelButtons[i].interactable = false;
                locksImg[i].SetActive(true);
            }
            else
            {
                levelButtons[i].interactable = true;
                locksImg[i].SetActive(false);
            }
        }

        soundManager.BtnClickSound();
    }



    public void levelBtnClick(int levelnum)
    {
        missionObjectiveText.text = missionObjective[levelnum];
        // currentLevel is set even for a locked level, but the start button is hidden in that
        // case.
        GlobalConstant.currentLevel = levelnum;
        

        unlockMissionList = Data.Instance.GetUnlockMissionList();

        int index = System.Array.IndexOf(unlockMissionList, levelnum);
        if (index == -1)
        {
            StartButton.SetActive(false);
            LockMissionImage.SetActive(true);
            InAppButton.SetActive(true);
        }
        else
        {
            StartButton.SetActive(true);
            LockMissionImage.SetActive(false);
            InAppButton.SetActive(false);
        }

        soundManager.BtnClickSound();

    }
    public void btnStart()
    {
        // targetKill is indexed by the selected level, so it needs an entry for every level
        // button.
        GlobalConstant.targetKill = targetKill[GlobalConstant.currentLevel];
        Application.LoadLevelAsync("LoadingScene");
        soundManager.BtnClickSound();
    }
    public void BtnBack()
    {
        soundManager.BtnClickSound();
        modeSelection.SetActive(true);
        challangeSelection.SetActive(false);
        gameObject.SetActive(false);
    }
}
