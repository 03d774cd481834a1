/*
 * Shows and applies per-object options for the object clicked in Select. changeTarget opens the
 * panel, shows one Toggle per option entry and locks any toggle whose budget in the scene's
 * LimitationHolder is spent. The toggle methods then write the chosen state back to the target's
 * Control, VerticalCycle, HorizontalCycle or Rigidbody2D. The panel hides itself in Start and on
 * Escape or right click, clearing target, and Control and PlayerAnimation read whether it is
 * active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class DebugPanelController : MonoBehaviour
{
    public GameObject target;
    public bool isMovable;
    public Text itemName;
    public Toggle itemMovableToggle;
    public Toggle itemVerticalCycleToggle;
    public Toggle itemHorizontalCycleToggle;
    public Toggle itemGravityToggle;
    public Transform checkboxTarget;
    public float disabled_opacity;
    public float checkbox_x;

    private LimitationHolder limitationHolder;
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.SetActive(false);
        checkboxTarget = transform.Find("Checkbox");
        this.limitationHolder = GameObject.FindObjectsOfType<LimitationHolder>()[0];
        checkboxTarget.gameObject.SetActive(false);
    }

    AudioSource getTypingSource() {
        AudioSource source = GameObject.Find("Typing Sound").GetComponent<AudioSource>();
        // Each call restarts the typing sound after a one second delay, so callers set mute
        // straight after to choose whether it is heard.
        source.PlayDelayed(1);
        return(source);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey("escape") || Input.GetMouseButtonDown(1)) {
            AudioSource source = getTypingSource();
            // Runs before target is cleared, because unSelectTarget needs the old target to
            // restore its sprite.
            unSelectTarget();
            source.mute = true;
            checkboxTarget = null;
            this.gameObject.SetActive(false);
            this.target = null;
        }
    }
    void disableAllToggles() {
        this.itemMovableToggle.gameObject.SetActive(false);
        this.itemVerticalCycleToggle.gameObject.SetActive(false);
        this.itemHorizontalCycleToggle.gameObject.SetActive(false);
        this.itemGravityToggle.gameObject.SetActive(false);
    }
    public void unSelectTarget() {
        Debug.Log("unselect !");
        Debug.Log(this.target);
        if (this.target != null) {
            Select newSelect = this.target.GetComponent<Select>();
            if (newSelect.highlightable) {
                newSelect.unSelectSprite();
            }
        }

    }
    /// <summary>
    /// Each entry is a three-item list from Select: index 0 is the current state as a bool, index 1
    /// a label, and index 2 the toggle type that picks the case. The previous target's sprite is
    /// restored before target is replaced.
    /// </summary>
    public void changeTarget(GameObject newTarget, string newName, IEnumerable enabledOptions) {
        this.gameObject.SetActive(true);
        AudioSource source = getTypingSource();
        source.mute = false;
        unSelectTarget();
        this.target = newTarget;
        this.itemName.text = newName;
        disableAllToggles();

        Color colorEnabled = new Color(255,255,255,1);
        Color colorDisabled = new Color(255,255,255, this.disabled_opacity);

        foreach (List<object> entry in enabledOptions)
        {
            switch((string) entry[2])
            {
                case "toggleMovable":
                    this.itemMovableToggle.gameObject.SetActive(true);
                    // Ticked means frozen, since entry[0] is Control.enabled; e.g. an enabled
                    // Control gives an unticked box.
                    this.itemMovableToggle.isOn = !(bool) entry[0];
                    this.itemMovableToggle.interactable = true;
                    this.itemMovableToggle.gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().color = colorEnabled;
                    // Unfreezing needs isMovableOptions above zero; when the object is frozen and
                    // no budget is left, the toggle is locked and its label, child 1, is faded.
                    if (this.itemMovableToggle.isOn && this.limitationHolder.isMovableOptions <=0)
                    {
                        this.itemMovableToggle.interactable = false;
                        this.itemMovableToggle.gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().color = colorDisabled;
                    }
                break;
                case "toggleVerticalCycle":
                    this.itemVerticalCycleToggle.gameObject.SetActive(true);
                    this.itemVerticalCycleToggle.isOn = (bool) entry[0];
                    this.itemVerticalCycleToggle.interactable = true;
                    this.itemVerticalCycleToggle.gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().color = colorEnabled;
                    // Here the lock is on the unticked state: starting a float needs
                    // moveVerticallyOptions above zero.
                    if (!this.itemVerticalCycleToggle.isOn && this.limitationHolder.moveVerticallyOptions <=0)
                    {
                        this.itemVerticalCycleToggle.gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().color = colorDisabled;
                        this.itemVerticalCycleToggle.interactable = false;
                    }
                    break;
                case "toggleHorizontalCycle":
                    this.itemHorizontalCycleToggle.gameObject.SetActive(true);
                    // No lock or colour is set here, so earlier interactable and colour values
                    // stay.
                    this.itemHorizontalCycleToggle.isOn = (bool) entry[0];
                    break;
                case "toggleGravity":
                    Debug.Log("Toggle wacky gravity option with ");
                    Debug.Log(entry[0]);
                        this.itemGravityToggle.gameObject.SetActive(true);
                        // Select passes true for gravityScale below 1, so the box is ticked for
                        // normal gravity of 1 or more. Reversing from there needs
                        // reverseGravityOptions above zero.
                        this.itemGravityToggle.isOn = !(bool) entry[0];
                        this.itemGravityToggle.gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().color = colorEnabled;
                        this.itemGravityToggle.interactable = true;
                        if (this.itemGravityToggle.isOn && this.limitationHolder.reverseGravityOptions <= 0){
                            this.itemGravityToggle.gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().color = colorDisabled;
                            this.itemGravityToggle.interactable = false;
                        }
                    break;
                default:
                    Debug.LogWarning("unspecified behaviour! "+ entry[2]);
                    break;
            }
        }
    }
    /*
    Activé si l'objet n'est plus "movable". C'est a dire Control.enabled = false
    Et configure le rigidbody comme une plateforme et non comme un player
    */
    public void toggleMovable()
    {
        Debug.Log("Toggle movable  ");
        Control controls = this.target.GetComponent<Control>();
        Rigidbody2D targetRigidbody = this.target.GetComponent<Rigidbody2D>();
        // Unticking makes Control.enabled true and the body Dynamic with only rotation frozen;
        // ticking freezes both axes and rotation but leaves bodyType unchanged.
        controls.enabled = !this.itemMovableToggle.isOn;
        if (controls.enabled){
            targetRigidbody.bodyType = RigidbodyType2D.Dynamic;
            targetRigidbody.constraints = RigidbodyConstraints2D.FreezeRotation;
        }
        else {
            targetRigidbody.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
        }
    }
    public void toggleVerticalCycle()
    {
        Debug.Log("Toggle vert cycle");
        VerticalCycle verticalCycle = this.target.GetComponent<VerticalCycle>();
        // The tick means moved away from the start: a platform that started at the top goes down
        // when ticked, and one that started at the bottom goes up.
        if (verticalCycle.startedGoingUp)
        {
            verticalCycle.goingUp = !this.itemVerticalCycleToggle.isOn;
        }
        else
        {
            verticalCycle.goingUp = this.itemVerticalCycleToggle.isOn;
        }
    }
    public void toggleHorzitonalCycle() {
        Debug.Log("Toggle horiz cycle");
        HorizontalCycle horizontalCycle = this.target.GetComponent<HorizontalCycle>();
        horizontalCycle.enabled = this.itemHorizontalCycleToggle.isOn;
    }
    public void toggleWackyGravity() {
        Rigidbody2D targetRigidbody = this.target.GetComponent<Rigidbody2D>();
        Debug.Log("Toggle wacky gravity");
        Debug.Log(this.limitationHolder.moveVerticallyOptions);
            // Flips only when the sign disagrees with the tick, with ticked wanting positive
            // gravity. E.g. gravityScale 1 with the box unticked becomes -1 and spends one
            // reverseGravityOptions; -1 ticked becomes 1 and refunds it.
            if (((targetRigidbody.gravityScale > 0) != this.itemGravityToggle.isOn)){
                if (targetRigidbody.gravityScale * -1 > 0) this.limitationHolder.reverseGravityOptions += 1;
                else this.limitationHolder.reverseGravityOptions -= 1;
                targetRigidbody.gravityScale *= -1;
            }
    }
}
