/*
 * Runs the main menu. Start caches the quality level, finds the sound and purchase managers, keeps
 * the screen awake and plays the menu music. Update applies the sound slider to the global
 * AudioListener volume every frame. BtnClick sends each UI button, by name, to panel toggles,
 * quality presets, purchases or store pages, and each of these plays a click sound. The quit panel
 * methods ask for confirmation before quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using bl_SceneLoader.SceneLoading;

public class MainMenu : MonoBehaviour
{
    public GameObject mainMenu, settingPannel, loadingScreen, selectionPannel, lostDataPannel;
    public Slider soundBar;
    int qualityLevel;
    public Image loadingbar;
    public ObjectSelection selection;
    MyIAPManager inAppScript;
    public Text systemMemory;
    public ScreenManager screenManger;
    public UnityEngine.Video.VideoPlayer menuVideo;
    public GameObject menubg;
    SoundManger soundManager;

    public GameObject QuitPanel;



    // Start is called before the first frame update
    void Start()
    {
        qualityLevel = QualitySettings.GetQualityLevel();
        

        soundManager = FindObjectOfType<SoundManger>();

        inAppScript = GameObject.Find("MyIAPManager").GetComponent<MyIAPManager>();
        // NeverSleep keeps the device screen from dimming while the menu sits idle.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        soundManager.MainMenuSound();
    }

    // Update is called once per frame
    void Update()
    {
        
        qualityLevel = QualitySettings.GetQualityLevel();
        // Written every frame, so moving the slider changes master volume at once.
        AudioListener.volume = soundBar.value;
    }
    
    public void BtnClick(string name)
    {
        // Names come from button callbacks; a name that matches no case does nothing, not even the
        // click sound.
        switch (name)
        {
            case "btnPlay":                
                // Play first asks whether saved data may be lost. btnYes deletes the data and
                // opens selection, btnNo only closes the prompt, and PlayPrevious opens selection
                // with the data kept.
                lostDataPannel.SetActive (true);
                soundManager.BtnClickSound();
                break;
            case "btnSetting":
                
                settingPannel.SetActive(true);
                soundManager.BtnClickSound();

                break;
            case "LowQuality":
                
                // Indices 0, 1 and 2 refer to the first three levels in the project's quality
                // settings; the true argument applies costly changes such as anti-aliasing
                // immediately.
                QualitySettings.SetQualityLevel(0, true);
                soundManager.BtnClickSound();

                break;
            case "MidQuality":
              
                QualitySettings.SetQualityLevel(1, true);
                soundManager.BtnClickSound();

                break;
            case "HighQuality":
            
                QualitySettings.SetQualityLevel(2, true);
                soundManager.BtnClickSound();

                break;
            case "PlayPrevious":
                
                selectionPannel.SetActive(true);
                soundManager.BtnClickSound();
                selection.ResetCameraPos();

                break;
            case "btnYes":
                Data.Instance.DeleteData();
                selectionPannel.SetActive(true);
                selection.ResetCameraPos ();
                lostDataPannel.SetActive (false);
                soundManager.BtnClickSound();


                break;
            case "btnNo":                
                lostDataPannel.SetActive(false);
                soundManager.BtnClickSound();

                break;
            case "btnBackSetting":
              
                settingPannel.SetActive(false);
                selectionPannel.SetActive(true);
                soundManager.BtnClickSound();

                break;
            case "RemoveAds":

                // Products are chosen by fixed positions in MyIAPManager.purchaseIDController: 6
                // for removing ads and 5 for unlocking all.
                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[6].purchaseID, 0);
                soundManager.BtnClickSound();


                break;
            case "btnRateUs":

                // The store page address is built from this app's own identifier.
                Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
                soundManager.BtnClickSound();


                break;
            case "btnMoreGame":

                Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                soundManager.BtnClickSound();


                break;


            case "BtnUnlockAll":

                inAppScript.BuyProductID(MyIAPManager.purchaseIDController[5].purchaseID, 0);
                soundManager.BtnClickSound();


                break;


        }
    }

    public void QuitPanelClick()
    {
        QuitPanel.SetActive(true);
    }
    public void QuitPanelClickYes()
    {
        // Application.Quit does nothing inside the editor.
        Application.Quit();
    }

    public void QuitPanelClickNo()
    {
        QuitPanel.SetActive(false);
    }
   
    
   
   
}
