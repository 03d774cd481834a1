/*
 * Loads the scene named in sceneName when a collider tagged Player enters this trigger; other
 * colliders are only logged.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeLevel : MonoBehaviour
{
    public string sceneName;
    void OnTriggerEnter2D(Collider2D col)
    {

        Debug.Log("On trigger Enter");
        Debug.Log(col);
        Debug.Log(col.gameObject.tag);
        if (col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene(this.sceneName);
        }
    }
}
