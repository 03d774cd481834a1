/*
 * Feeds the Animator from the player's Control. Facing follows the sign of VelX, VelocityX gets
 * the absolute step times ten, and LaptopEnabled tracks whether the debug panel object is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerAnimation : MonoBehaviour
{
    private Animator anim;
    private SpriteRenderer spriteRenderer;

    public DebugPanelController debugPanelController;
    public Control playerController;
    public float VelocityY;

    // Start is called before the first frame update
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        debugPanelController = GameObject.FindWithTag("DebugPanelController")
                                    .GetComponent<DebugPanelController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (playerController.enabled)
        {
            // A VelX of exactly zero leaves flipX unchanged, so the sprite keeps its last facing
            // when idle.
            if (playerController.VelX > 0) spriteRenderer.flipX = false;
            else if (playerController.VelX < 0) spriteRenderer.flipX = true;

            anim.SetFloat("VelocityX", playerController.VelXAbs * 10);
        }

        // This is set even while movement is disabled.
        anim.SetBool("LaptopEnabled", this.debugPanelController.transform.gameObject.activeSelf);
    }
}
