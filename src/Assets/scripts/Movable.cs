using UnityEngine;
using UnityEngine.SceneManagement;

public class Movable : MonoBehaviour
{
    public bool enabled;
    private SpriteRenderer m_SpriteRenderer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Hovering tints the sprite blue. It requires a SpriteRenderer, which is fetched again on
    /// every hover frame.
    /// </summary>
    void OnMouseOver()
    {
        Debug.Log("Over !");
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
        m_SpriteRenderer.color = Color.blue;
    }

    private void OnMouseDown()
    {
        Debug.Log("Click !");
    }
}
