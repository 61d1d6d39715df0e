/*
 * Shows a loading panel when LoadScene is called, then fills the bar a little each frame. At 0.8
 * it loads the GamePlay scene and records the first run in Data.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Playables;


public class LevelLoader : MonoBehaviour
{
    bool isLoading;

    public Image loagingBar;
   
    public GameObject loadingPannel;

    public PlayableDirector timeline;

    public GameObject SkipButton;

    private void OnEnable()
    {
        timeline.Pause();
    }

    public void LoadScene()
    {
        loadingPannel.SetActive(true);
        isLoading = true;
        SkipButton.SetActive(false);
    }

    void Update()
    {
        if (isLoading)
        {
            // The bar grows per frame, not per second: from empty it takes 80 frames to reach 0.8.
            loagingBar.fillAmount += 0.01f;
            if (loagingBar.fillAmount >= 0.8f)
            {
                isLoading = false;

               Application.LoadLevel("GamePlay");
                Data.Instance.SetFirstTimeRun(1);
            }
        }
    }
}
