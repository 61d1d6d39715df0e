/*
 * Wakes a hand-filled list of AICharacterControl enemies the first time something
 * player-controlled enters this object's SphereCollider trigger. A collider tagged Player or
 * PlayerHeli qualifies directly, while one tagged Vehicle qualifies only if its AIVehicle reports
 * VehicleStatus.Player. Waking sets activeEnemy on each listed enemy and shows its
 * KillStatusUpdate arrow. The sphere collider is then disabled, so the activation happens once.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class EnemyActivater : MonoBehaviour
{
    ArrowManager player;
     public List<AICharacterControl> nearObjController = new List<AICharacterControl>();
    SphereCollider collider;
    CapsuleCollider capsuleCollider;
    public float raduis = 3f;
    // Use this for initialization
    void Start()
    {
        // The cached SphereCollider must sit on this GameObject; disabling it is what keeps later
        // entries from firing again.
        collider = GetComponent<SphereCollider>();

    }


    void OnTriggerEnter(Collider other)
    {
        // With an empty list nothing happens and the trigger stays armed for the next entry.
        if (nearObjController.Count > 0)
        {
            if (other.gameObject.tag == "Vehicle")
            {
                print("Vehicle........Tag=" + other.gameObject.tag);
                AIVehicle vehicle = other.GetComponent<AIVehicle>();
                if (vehicle != null)
                {
                    // A vehicle driven by AI passes through without waking anything and leaves the
                    // trigger armed.
                    if (vehicle.vehicleStatus == VehicleStatus.Player)
                    {
                        collider.enabled = false;
                        for (int i = 0; i <= nearObjController.Count - 1; i++)
                        {
                            nearObjController[i].activeEnemy = true;
                            // Every listed enemy needs a KillStatusUpdate; as in the player branch,
                            // an enemy without an arrowObj is woken with no arrow shown.
                            if (nearObjController[i].GetComponent<KillStatusUpdate>().arrowObj != null)
                                nearObjController[i].GetComponent<KillStatusUpdate>().arrowObj.SetActive(true);
                        }
                    }
                }

               
                



            }
            // Each tag is checked in its own if, but a collider has one tag, so at most one branch
            // runs per entry.
            if (other.gameObject.tag == "Player")
            {
                print("Player........Tag=" + other.gameObject.tag);
                collider.enabled = false;
                for (int i = 0; i <= nearObjController.Count - 1; i++)
                {
                    nearObjController[i].activeEnemy = true;
                    // GetComponent is called twice per enemy; the first call has to succeed or the
                    // loop throws before the remaining enemies are woken.
                    if(nearObjController[i].GetComponent<KillStatusUpdate>().arrowObj!= null){
                       nearObjController[i].GetComponent<KillStatusUpdate>().arrowObj.SetActive(true); 
                    }
                    
                }

            }
            if (other.gameObject.tag == "PlayerHeli")
            {
                print("playerHeli........Tag=" + other.gameObject.tag);
                collider.enabled = false;
                for (int i = 0; i <= nearObjController.Count - 1; i++)
                {
                    nearObjController[i].activeEnemy = true;
                    // Same as the vehicle branch: an enemy without an arrowObj shows no arrow.
                    if (nearObjController[i].GetComponent<KillStatusUpdate>().arrowObj != null)
                        nearObjController[i].GetComponent<KillStatusUpdate>().arrowObj.SetActive(true);
                }

            }



        }





    }






}
