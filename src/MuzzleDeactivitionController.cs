/*
 * Hides the muzzle object fireRateTime seconds after each time it is enabled, so each flash is
 * brief.
 */
using UnityEngine;

public class MuzzleDeactivitionController : MonoBehaviour
{
    public float fireRateTime;
    private void OnEnable()
    {
        Invoke("Deactive", fireRateTime);
    }

    void Deactive()
    {
        gameObject.SetActive(false);
    }
}
