/*
 * Keeps one object tagged keep_alive across scene loads; any extra copy destroys itself in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontKillMe : MonoBehaviour
{
    void Awake()
    {
        
        if (GameObject.FindGameObjectsWithTag("keep_alive").Length >1) {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }
}
