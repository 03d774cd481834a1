/*
 * Moves an object sideways from the Horizontal axis, scaled by speed and frame time, and lets it
 * jump while groundCount is positive. Input is read only when the object is not tagged Player or
 * the debug panel is hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Control : MonoBehaviour
{
    public bool enabled;
    public float speed; 
    public float VelX;
    public float VelXAbs;
    public float jumpForce;
    public int groundCount; 

    public DebugPanelController debugPanelController;
    private Rigidbody2D rb;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        debugPanelController = GameObject.FindWithTag("DebugPanelController")
                                         .GetComponent<DebugPanelController>();
    }

    /// <summary>
    /// A contact counts as ground when the other transform is lower, e.g. a floor at y 0 under an
    /// object at y 1.
    /// </summary>
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.transform.position.y < this.gameObject.transform.position.y)
            this.groundCount++;
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.transform.position.y < this.gameObject.transform.position.y)
        {
            if (this.groundCount > 0)
            {
                this.groundCount--;
            }
        }
    }

    void Update()
    {
        if (this.gameObject.tag != "Player" || !this.debugPanelController.gameObject.activeSelf) {
            VelX = Input.GetAxis("Horizontal");
            VelX *= Time.deltaTime;
            VelX *= speed;   
            VelXAbs = Mathf.Abs(VelX);

            if (enabled)
            {
                transform.Translate(VelX, 0, 0);
                if (Input.GetButtonDown("Jump"))
                {
                    if (this.groundCount > 0)
                    {
                        // Zeroing the count blocks another jump until a new ground contact begins.
                        this.groundCount = 0;
                        rb.AddForce(transform.up * this.jumpForce);
                    }
                }
            }
        }
    }
}
