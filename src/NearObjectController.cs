/*
 * Every 0.2 seconds, collects characters with an AICharacterControl inside a sphere around
 * areaCenterPoint. When the shared runOnFire or policeManActive flag is set, each enabled
 * character in range flees through RunOnFire and the flag is cleared. The flags are acted on only
 * while at least one such character is in range, so a flag raised with nobody nearby stays set
 * until someone comes in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

 public class NearObjectController : MonoBehaviour
{
    private Collider[] objects;
   
    private StatusInGame status;

    public enum CharacterAction
    {
        Fighter,
        Runner,
        Shooter,
        PoliceManStatic,
        PoliceMan,
        Other,

    }

    public Transform areaCenterPoint;
    public List<AICharacterControl> nearObjects = new List<AICharacterControl>();
    public float radius = 30f;

    void Start()
    {
        GlobalConstant.runOnFire = false;
        StartCoroutine(FindNearestObject());

    }

    public IEnumerator FindNearestObject()
    {

        
        while (true)
        {            
            objects = Physics.OverlapSphere(areaCenterPoint.transform.position, radius);
            // Colliders without the component are dropped, so the list holds only AI characters.
            nearObjects = objects.Where(e => e.GetComponent<AICharacterControl>() != null).Select(d => d.GetComponent<AICharacterControl>()).ToList();

            nearObjects = nearObjects.Where(d => d != null).ToList();

            if (nearObjects.Count > 0)
            {
                if (GlobalConstant.runOnFire)
                {
                    IsFire();
                }
                if (GlobalConstant.policeManActive)
                {
                    PoliceManFire();
                }
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    public void IsFire()
    {
        for (int i = 0; i <= nearObjects.Count - 1; i++)
        {
            if (nearObjects[i].enabled)
            {
                nearObjects[i].RunOnFire();
                // Removing at i and stepping i back stops the next character from being skipped.
                // Example: with three enabled characters, each pass removes index 0 until the list
                // is empty; disabled ones stay in the list.
                nearObjects.RemoveAt(i);
                i--;
            }
        }
        GlobalConstant.runOnFire=false;
       
    }
    public void PoliceManFire()
    {
        for (int i = 0; i <= nearObjects.Count - 1; i++)
        {
            if (nearObjects[i].enabled)
            {
                nearObjects[i].RunOnFire();
                nearObjects.RemoveAt(i);
                i--;
            }
        }
        GlobalConstant.policeManActive = false;
    }
}
