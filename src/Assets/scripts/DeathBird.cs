/*
 * When a collider tagged Player enters this trigger, plays the AudioSource on the object named
 * "Death Sound" and reloads the active scene by name, restarting the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Death : MonoBehaviour
{
    void playDeathSound() {
       GameObject deathSound = GameObject.Find("Death Sound");
       deathSound.GetComponent<AudioSource>().Play(); 
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log(col);
        Debug.Log(col.gameObject.tag);
        Scene currentScene = SceneManager.GetActiveScene();
        if (col.gameObject.tag == "Player")
        {
            playDeathSound();
            SceneManager.LoadScene(currentScene.name);
        }
    }
}
