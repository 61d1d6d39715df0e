using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Waits 0.5 s so the loading screen can show before the scene loads start.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Invoke("LoadScene",0.5f);
    }

    void LoadScene()
    {
        bl_SceneLoaderUtils.GetLoader.LoadLevel("Miami");
        // Scene build index 3 is loaded on top of the named load through bl_SceneLoader.
        SceneManager.LoadSceneAsync(3);
    }
}
