/*
 * Plays the door_cell_open clip on the assigned Animation when a collider tagged Player enters
 * this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoorOpen : MonoBehaviour
{
    public Animation anim;
    private bool isRun;

    void OnTriggerEnter(Collider other) {
        if (other.gameObject.tag == "Player") {
            anim.Play("door_cell_open");
        }
    }
}
