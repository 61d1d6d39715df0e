/*
 * Runs the mode selection panel by setting one of the three shared mode flags in GlobalConstant.
 * Driving and shooting modes load the loading scene straight away. Challenge mode switches to the
 * challenge panel, where a level is picked before loading. The back button returns to vehicle
 * selection.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour
{
    public GameObject characterSelection, modeSelection, vehicleSelection,challangePannel;
    SoundManger soundManager;
    // Start is called before the first frame update
    void Start()
    {
        soundManager = FindObjectOfType<SoundManger>();
        
    }
    public void ModeBtnClick(string modeName)
    {

        // Every case writes all three flags, so a mode left over from an earlier choice is
        // cleared.
        switch (modeName)
        {
            case "DrivingMode":
                GlobalConstant.isDrivingMode = true;
                GlobalConstant.isShootingMode = false;
                GlobalConstant.isChallangesMode = false;
                // LoadLevelAsync loads in the background, so the click sound below still plays in
                // this scene before it switches.
                Application.LoadLevelAsync("LoadingScene");
                soundManager.BtnClickSound();

                break;
            case "ShootingMode":
                GlobalConstant.isDrivingMode = false;
                GlobalConstant.isShootingMode = true;
                GlobalConstant.isChallangesMode = false;
                Application.LoadLevelAsync("LoadingScene");
                soundManager.BtnClickSound();

                break;
            case "Challange":
                GlobalConstant.isDrivingMode = false;
                GlobalConstant.isShootingMode = false;
                GlobalConstant.isChallangesMode = true;
                modeSelection.SetActive(false);
                challangePannel.SetActive(true);
                soundManager.BtnClickSound();
                
                break;
        }
    }
    public void BtnClick(string name)
    {
        switch (name)
        {
            case "btnBack":
                vehicleSelection.SetActive(true);
                modeSelection.SetActive(false);
                soundManager.BtnClickSound();
                break;
        }
    }
    
    
        // Update is called once per frame
    void Update()
    {
        
    }
}
