/*
 * Parents this object to any trigger it enters so it moves with that trigger, and clears the
 * parent on exit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StickToTrigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("enter " + other.name);
        transform.parent = other.transform; //child platform to moving structure
    }

    void OnTriggerExit2D(Collider2D col) {
        Debug.Log("leave " + col.name);
        transform.parent = null;
    }
}
