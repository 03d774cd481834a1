/*
 * Bends the pitch of the first object tagged "music" every frame: while a GameObject named
 * UIDebugPanel exists and is active in the hierarchy, the pitch falls toward minPitch, otherwise
 * it rises toward maxPitch, in both cases at pitchChangeRate per second.
 */
using UnityEngine;
public class AudioChangerDebug : MonoBehaviour
{
    public float pitchChangeRate;
    public float minPitch;
    public float maxPitch;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    AudioSource getMusic() {
        // Takes the first match, so this throws if no object carries the "music" tag.
        return(GameObject.FindGameObjectsWithTag("music")[0].GetComponent<AudioSource>());
    }
    void messUpMusic() {
        AudioSource source = getMusic();
        if (source.pitch > this.minPitch) {
            // The pitch can dip just below minPitch for one frame; on the next frame the else
            // branch snaps it back.
            source.pitch -= Time.deltaTime * this.pitchChangeRate;   
        }
        else {
            source.pitch = this.minPitch;
        }

    }
    void restoreMusic() {
        AudioSource source = getMusic();
        if (source.pitch < this.maxPitch) {
            source.pitch += Time.deltaTime * this.pitchChangeRate;
        }
        else {
            source.pitch = this.maxPitch;
        }
    }
    // Update is called once per frame
    void Update()
    {
        GameObject laptopGameObject = GameObject.Find("UIDebugPanel"); 
        if (laptopGameObject != null) {
            if (laptopGameObject.activeInHierarchy) {
                this.messUpMusic();
            }
            else {
                this.restoreMusic();
            }
        }
        else {
            this.restoreMusic();
        }
    }
}
