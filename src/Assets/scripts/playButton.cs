using UnityEngine;
using UnityEngine.SceneManagement;

public class playButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The return key starts loading the MenuTransition scene.
        if (Input.GetKey("return")) {
            SceneManager.LoadScene("MenuTransition");
        }
    }
}
