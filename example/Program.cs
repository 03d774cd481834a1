// The start: does the host's part, as the game's scenes and the Unity engine would. Scenes and art
// are not in the sources, so Scenes below makes each scene's objects in code; the run then sends
// the engine's messages and feeds the input, from the title screen to the level's exit.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

// LoadScene here only renames the active scene and destroys root objects not marked kept, so it
// comes before the title's objects are made; every printed line then starts with [Title].
SceneManager.LoadScene("Title");
Scenes.Title();
Step("title screen");
// Input.keys stays held until cleared, unlike buttonsDown, which PlayFrame empties after each
// frame; clearing it right after the step keeps Return from counting as held on later frames.
Input.keys.Add("return");
Step("press Return");
Input.keys.Clear();

// The loop below runs only if the Return press made MenuTransition the active scene. It ends only
// once some Update call loads another scene, since only SceneManager.LoadScene changes the active
// scene's name.
Scenes.MenuTransition();
VideoPlayer video = GameObject.Find("Intro video").GetComponent<VideoPlayer>();
while (SceneManager.GetActiveScene().name == "MenuTransition")
{
    // Nothing advances the VideoPlayer's time here, so each pass adds one frame's deltaTime: with
    // the default 0.02 it reads 0.02, 0.04 and so on, printed with two decimals.
    video.time += Time.deltaTime;
    Step("intro video at " + video.time.ToString("F2"));
}

Scenes.Level();
GameObject player = GameObject.Find("Player");
// Axis 1 is full right; it stays set for all ten frames of the step and is zeroed afterwards.
Input.axes["Horizontal"] = 1;
Step("walk right", 10);
Input.axes["Horizontal"] = 0;
// Reports touching the Ground object before the jump; in ControlTests a Jump after touching only
// the Moving platform adds no upward force.
player.SendMessage("OnCollisionEnter2D", new Collision2D { transform = GameObject.Find("Ground").transform });
// Left uncleared: PlayFrame empties buttonsDown after the frame, so Jump counts for that one frame
// only.
Input.buttonsDown.Add("Jump");
Step("jump");

GameObject crate = GameObject.Find("Crate");
crate.SendMessage("OnMouseOver");
crate.SendMessage("OnMouseDown");
Step("click the crate");
DebugPanelController panel = GameObject.Find("UIDebugPanel").GetComponent<DebugPanelController>();
// isOn is set before the handler runs, as the UI flips a toggle before calling back; PanelTests
// expects an unchecked Movable to enable the target's Control and unfreeze its body.
panel.itemMovableToggle.isOn = false;
panel.toggleMovable();
Step("uncheck Movable");
Input.keys.Add("escape");
Step("press Escape");
Input.keys.Clear();

Input.axes["Horizontal"] = 1;
GameObject exit = GameObject.Find("Exit");
// Each pass plays one frame with the axis still at 1, stopping once the player's x reaches the
// exit's x of 18; Step then plays 0 frames and only prints.
while (player.transform.position.x < exit.transform.position.x)
    Engine.PlayFrame();
Step("walk to the exit", 0);
// The player's Collider2D goes as the message value, as a trigger callback receives the entering
// collider; this object's ChangeLevel names Level2.
exit.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
Step("enter the exit", 0);

static void Step(string what, int frames = 1)
{
    for (int i = 0; i < frames; i++)
        Engine.PlayFrame();
    string state = "";
    // Looked up by name on every call, because a scene load destroys the previous objects and Find
    // searches only live ones. With no Player, as on the title or after a load has removed it,
    // only the scene name and step are printed.
    GameObject player = GameObject.Find("Player");
    if (player)
    {
        DebugPanelController panel = GameObject.Find("UIDebugPanel").GetComponent<DebugPanelController>();
        LimitationHolder limits = GameObject.Find("LimitationHolder").GetComponent<LimitationHolder>();
        // Vectors print with two decimals; force is the player's accumulated totalForce, and the
        // panel part names the target only while the panel object is active.
        state = $": player {player.transform.position}, crate {GameObject.Find("Crate").transform.position}, "
            + $"force {player.GetComponent<Rigidbody2D>().totalForce}, panel {(panel.gameObject.activeSelf ? "on " + panel.itemName.text : "off")}, "
            + $"{limits.MovesLeftText.text}, {limits.GravsLeftText.text}, {limits.PlatformsLeftText.text}, "
            + $"pitch {GameObject.FindWithTag("music").GetComponent<AudioSource>().pitch:F2}";
    }
    System.Console.WriteLine("[" + SceneManager.GetActiveScene().name + "] " + what + state);
}

// Each scene's objects with the names, tags, children and inspector fields the scripts look up.
public static class Scenes
{
    /// <summary>
    /// Collects every object Make creates until the next Enter, which sends them Awake and Start
    /// and then empties it.
    /// </summary>
    static readonly List<GameObject> made = new List<GameObject>();

    public static void Title()
    {
        Make("Play button").AddComponent<playButton>();
        Enter();
    }

    public static void MenuTransition()
    {
        GameObject intro = Make("Intro video");
        intro.AddComponent<VideoPlayer>();
        menuOpener opener = intro.AddComponent<menuOpener>();
        opener.duration = 0.1f;
        opener.sceneToLoad = "Level1";
        Enter();
    }

    public static void Level()
    {
        // Each Toggle below gets a Background child and then a Label child, so the label is child
        // 1, which PanelTests reads for the greyed opacity.
        GameObject laptop = Make("UIDebugPanel", "DebugPanelController");
        DebugPanelController panel = laptop.AddComponent<DebugPanelController>();
        panel.itemName = Label("Name", laptop);
        panel.itemMovableToggle = Toggle("Movable", laptop);
        panel.itemVerticalCycleToggle = Toggle("Float", laptop);
        panel.itemHorizontalCycleToggle = Toggle("Horizontal Cycle", laptop);
        panel.itemGravityToggle = Toggle("Wacky gravity", laptop);
        panel.disabled_opacity = 0.5f;
        Make("Checkbox", parent: laptop);

        LimitationHolder limits = Make("LimitationHolder").AddComponent<LimitationHolder>();
        // Two Movable unfreezes and one each of float and reversed gravity; with only the player
        // unfrozen, PanelTests expects Unfrozen: 1, Gravs: 1 and Platforms: 1.
        limits.isMovableOptions = 2;
        limits.moveVerticallyOptions = 1;
        limits.reverseGravityOptions = 1;
        limits.MovesLeftText = Label("Unfrozen", limits.gameObject);
        limits.PlatformsLeftText = Label("Platforms", limits.gameObject);
        limits.GravsLeftText = Label("Gravs", limits.gameObject);

        Make("Ground", y: -1).AddComponent<Collider2D>();
        Control player = Body("Player", "Player", 0, true);
        player.gameObject.AddComponent<PlayerAnimation>().playerController = player;
        Control crate = Body("Crate", "Untagged", 3, false);
        crate.gameObject.AddComponent<CrateAnimation>();
        crate.gameObject.AddComponent<Movable>();

        VerticalCycle floating = Selectable(Make("Float platform", x: 6)).AddComponent<VerticalCycle>();
        floating.amplitude = 2;
        floating.speed = 1;
        HorizontalCycle moving = Selectable(Make("Moving platform", x: 10, y: 1)).AddComponent<HorizontalCycle>();
        moving.amplitude = 2;
        moving.speed = 2;
        Selectable(Make("Bird", x: 14, y: 3)).AddComponent<Death>();
        GameObject exit = Make("Exit", x: 18);
        exit.AddComponent<Collider2D>();
        exit.AddComponent<ChangeLevel>().sceneName = "Level2";
        Enter();
    }

    static Control Body(string name, string tag, float x, bool unfrozen)
    {
        GameObject body = Selectable(Make(name, tag, x: x));
        body.AddComponent<Animator>();
        body.AddComponent<StickToTrigger>();
        Rigidbody2D rigidbody = body.AddComponent<Rigidbody2D>();
        // A frozen body is kinematic with both positions and rotation frozen, and its Control is
        // disabled below.
        if (!unfrozen)
        {
            rigidbody.bodyType = RigidbodyType2D.Kinematic;
            rigidbody.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
        }
        Control control = body.AddComponent<Control>();
        control.enabled = unfrozen;
        control.speed = 5;
        control.jumpForce = 300;
        return control;
    }

    static GameObject Selectable(GameObject go)
    {
        go.AddComponent<Collider2D>();
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = go.name };
        Select select = go.AddComponent<Select>();
        select.name = go.name;
        select.highlightable = true;
        select.highlitedSprite = new Sprite { name = go.name + " highlighted" };
        return go;
    }

    static Toggle Toggle(string label, GameObject laptop)
    {
        GameObject toggle = Make(label, parent: laptop);
        Make("Background", parent: toggle);
        Label("Label", toggle).text = label;
        return toggle.AddComponent<Toggle>();
    }

    static Text Label(string name, GameObject parent) => Make(name, parent: parent).AddComponent<Text>();

    static GameObject Make(string name, string tag = "Untagged", GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.position = new Vector3(x, y, 0);
        made.Add(go);
        return go;
    }

    // Every scene brings its own music; then the engine sends Awake, then Start, to what the scene made.
    static void Enter()
    {
        // Each scene makes a new Music object tagged keep_alive, holding the soundtrack tagged
        // music whose pitch Step prints; the typing sound starts muted.
        GameObject music = Make("Music", "keep_alive");
        music.AddComponent<DontKillMe>();
        GameObject soundtrack = Make("Soundtrack", "music", music);
        soundtrack.AddComponent<AudioSource>().Play();
        AudioChangerDebug changer = soundtrack.AddComponent<AudioChangerDebug>();
        changer.pitchChangeRate = 0.5f;
        changer.minPitch = 0.5f;
        changer.maxPitch = 1;
        Make("Typing Sound", parent: music).AddComponent<AudioSource>().mute = true;
        Make("Death Sound", parent: music).AddComponent<AudioSource>();
        // Every made object gets Awake before any gets Start; the bool test skips an object
        // destroyed during an earlier message.
        foreach (string message in new[] { "Awake", "Start" })
            foreach (GameObject go in made)
                if (go)
                    go.SendMessage(message);
        made.Clear();
    }
}
