/*
 * Holds the per-level budgets for debug panel options and shows them in three Text labels. Each
 * frame the movable and vertical budgets are rebuilt from their starting values minus the enabled
 * Controls and the VerticalCycles with isEnabled set. reverseGravityOptions is only changed by
 * DebugPanelController.toggleWackyGravity.
 */
using UnityEngine.UI;
using UnityEngine;
public class LimitationHolder : MonoBehaviour 
{
    public int moveVerticallyOptions;
    public int isMovableOptions;
    public int reverseGravityOptions;
    private int initMoveVerticallyOptions;
    private int initIsMovableOptions;
    private int initReverseGravityOptions;
    public Text MovesLeftText;
    public Text PlatformsLeftText;
    public Text GravsLeftText;


    void Start()
    {
        this.initMoveVerticallyOptions = this.moveVerticallyOptions;
        this.initIsMovableOptions = this.isMovableOptions;
        this.initReverseGravityOptions = this.reverseGravityOptions;
    }

    void Update()
    {
        Control[] controls = GameObject.FindObjectsOfType<Control>();
        this.isMovableOptions = this.initIsMovableOptions;
        for (int i = 0; i < controls.Length; i++) {
            // Every enabled Control in the scene counts; e.g. a starting value of 3 with two
            // enabled leaves 1, so one frozen object can still be unfrozen.
            if (controls[i].enabled) this.isMovableOptions -= 1;
        }
        VerticalCycle[] verticalCycles = GameObject.FindObjectsOfType<VerticalCycle>();
        this.moveVerticallyOptions = this.initMoveVerticallyOptions;
        for (int i = 0; i < verticalCycles.Length; i++){
            if (verticalCycles[i].isEnabled) this.moveVerticallyOptions -= 1;
        }
        this.MovesLeftText.text = "Unfrozen: " + this.isMovableOptions;
        this.GravsLeftText.text = "Gravs: " + this.reverseGravityOptions;
        this.PlatformsLeftText.text = "Platforms: " + this.moveVerticallyOptions;
    }
}
