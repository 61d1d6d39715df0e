/*
 * Exposes a single action that asks Unity to close the running application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ApplicationManager : MonoBehaviour
{
    public void Quit()
    {
        Application.Quit();
    }
}
