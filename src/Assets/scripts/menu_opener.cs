/*
 * Loads sceneToLoad once this object's VideoPlayer has played for at least duration seconds,
 * checking the playback time every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class menuOpener : MonoBehaviour
{
    public float duration;
    public string sceneToLoad;

    void Update()
    {
        VideoPlayer targetVideo = gameObject.GetComponent<VideoPlayer>();
        Debug.Log(targetVideo);
        if (targetVideo.time >= this.duration)
        {
            SceneManager.LoadScene(this.sceneToLoad);
        }
    }
}
