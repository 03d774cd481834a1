/*
 * Makes an object clickable for the debug panel. Hovering swaps in highlitedSprite when
 * highlightable is set. Clicking builds one option entry for each supported component and hands
 * the list to DebugPanelController.changeTarget. Each entry holds the current state, a label and a
 * toggle type matching a case in changeTarget.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class Select : MonoBehaviour
{
    DebugPanelController debugPanelController;

    public String name;
    public Sprite highlitedSprite;
    public Sprite originalSprite;
    public bool highlightable; // toggle selectable on the map
    public bool highlighted;

    void Awake() {
        debugPanelController = GameObject.FindWithTag("DebugPanelController").GetComponent<DebugPanelController>();
        SpriteRenderer targetRenderer = gameObject.GetComponent<SpriteRenderer>();
        if (targetRenderer != null) {
            // Saved here so unSelectSprite can put the sprite back later.
            this.originalSprite = targetRenderer.sprite;
            
        }
    }

    List<object> createOptionList(object currentState, string displayName, string toggleType) {
        return new List<object>() {currentState, displayName, toggleType};
    }
    public void selectSprite(float targetAlpha) {
        SpriteRenderer targetRenderer = gameObject.GetComponent<SpriteRenderer>();
        if (targetRenderer != null) {
            targetRenderer.sprite = this.highlitedSprite;
            // highlighted changes only when there is a SpriteRenderer; CrateAnimation reads it for
            // its Animator.
            this.highlighted = true;
        }
    }
    public void unSelectSprite() {        
        SpriteRenderer targetRenderer = gameObject.GetComponent<SpriteRenderer>();
        if (targetRenderer != null) {
            targetRenderer.sprite = this.originalSprite;
            this.highlighted = false;
        }
    }
    void OnMouseOver()
    {
        if (highlightable) selectSprite(1);
    }
    void OnMouseExit() {
        if (highlightable) {
            // Leaving with the mouse keeps the highlight only on the object the panel currently
            // targets; with no target or another target, the sprite is restored.
            if (this.debugPanelController.target && this.debugPanelController.target.GetInstanceID() != gameObject.GetInstanceID()) {
                unSelectSprite();
            }
            else if (!this.debugPanelController.target) {
                unSelectSprite();
            }
        }
    }
    void OnMouseDown()
    {
        selectSprite(1);
        List<object> options = new List<object>();
        if(GetComponent<Control>() != null){
            options.Add(createOptionList(GetComponent<Control>().enabled, "Movable", "toggleMovable"));
        }
        if(GetComponent<Rigidbody2D>() != null) {
            // The Player gets no gravity option. displayState is false for gravityScale of 1 or
            // more, e.g. 1 gives false and -1 gives true.
            if(gameObject.tag != "Player"){
                bool displayState = true;
                if (GetComponent<Rigidbody2D>().gravityScale >= 1) displayState = false;
                options.Add(createOptionList(displayState, "Wacky gravity", "toggleGravity"));
            }
        }
        if(GetComponent<VerticalCycle>() != null) {
            // Uses isEnabled rather than the component's enabled flag, so the state reports
            // whether the platform is heading away from its starting end.
            bool currentState = GetComponent<VerticalCycle>().isEnabled;
            options.Add(createOptionList(currentState, "Float", "toggleVerticalCycle"));
        }
        if(GetComponent<HorizontalCycle>() != null){ 
            bool currentState = GetComponent<HorizontalCycle>().enabled;
            Debug.Log(currentState);
            options.Add(createOptionList(currentState, "Horizontal Cycle", "toggleHorizontalCycle"));
        }
        debugPanelController.changeTarget(gameObject, name, options);
    }
}
