/*
 * Drives the debug panel as a player would: clicks and hovers pick objects, Flip changes a toggle
 * and calls its handler, and played frames let the panel, the limit labels and the music react.
 * The tests check what the panel shows for each target, which toggles the limits grey out, and
 * what each handler does to the target's body, Control or platform. Closing the panel and the
 * music's pitch are checked over frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PanelTests : LevelTest
{
    // As the UI does when a toggle is clicked: isOn flipped, then the panel's handler called.
    static void Flip(Toggle toggle, bool isOn, System.Action handler)
    {
        toggle.isOn = isOn;
        handler();
    }

    /// <summary>
    /// Scenes.Toggle makes the Background child before the Label, so child 1 is the label whose
    /// alpha shows greying.
    /// </summary>
    static float LabelAlpha(Toggle toggle) => toggle.transform.GetChild(1).GetComponent<Text>().color.a;

    [Fact]
    public void HoverHighlightsUntilExitUnlessTheObjectIsThePanelsTarget()
    {
        GameObject crate = GameObject.Find("Crate");
        Select select = crate.GetComponent<Select>();
        SpriteRenderer sprite = crate.GetComponent<SpriteRenderer>();
        crate.SendMessage("OnMouseOver");
        Play();
        Assert.Same(select.highlitedSprite, sprite.sprite);
        Assert.True(crate.GetComponent<Animator>().GetBool("highlighted"));
        crate.SendMessage("OnMouseExit");
        Play();
        Assert.Same(select.originalSprite, sprite.sprite);
        Assert.False(crate.GetComponent<Animator>().GetBool("highlighted"));

        Click("Bird");
        crate.SendMessage("OnMouseOver");
        crate.SendMessage("OnMouseExit");
        // With the Bird as the panel's target, hovering over and leaving the crate with no frame
        // played leaves its plain sprite.
        Assert.Same(select.originalSprite, sprite.sprite);
        Click("Crate");
        // Once the crate is the target, leaving it keeps the highlight sprite.
        crate.SendMessage("OnMouseExit");
        Assert.Same(select.highlitedSprite, sprite.sprite);
    }

    [Fact]
    public void ClickingOpensThePanelWithTheTogglesTheObjectCallsFor()
    {
        DebugPanelController panel = Panel;
        Toggle[] toggles = { panel.itemMovableToggle, panel.itemVerticalCycleToggle, panel.itemHorizontalCycleToggle, panel.itemGravityToggle };
        bool[] Shown() => toggles.Select(toggle => toggle.gameObject.activeSelf).ToArray();
        AudioSource typing = Find<AudioSource>("Typing Sound");
        Click("Crate");
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("Crate", panel.itemName.text);
        // Opening the panel unmutes and plays the typing sound that Scenes.Enter made muted.
        Assert.False(typing.mute);
        Assert.True(typing.isPlaying);
        // Order is Movable, Float, Horizontal Cycle, Wacky gravity: the crate shows Movable and
        // Wacky gravity, both checked and clickable.
        Assert.Equal(new[] { true, false, false, true }, Shown());
        Assert.True(panel.itemMovableToggle.isOn && panel.itemMovableToggle.interactable);
        Assert.True(panel.itemGravityToggle.isOn && panel.itemGravityToggle.interactable);

        Click("Float platform");
        // Choosing another object restores the previous target's plain sprite.
        Assert.Same(Find<Select>("Crate").originalSprite, Find<SpriteRenderer>("Crate").sprite);
        Assert.Equal(new[] { false, true, false, false }, Shown());
        Assert.False(panel.itemVerticalCycleToggle.isOn);
        Click("Moving platform");
        Assert.Equal(new[] { false, false, true, false }, Shown());
        Assert.True(panel.itemHorizontalCycleToggle.isOn);
        Click("Player");
        Assert.Equal(new[] { true, false, false, false }, Shown());
        Assert.False(panel.itemMovableToggle.isOn);
        Click("Bird");
        Assert.Equal("Bird", panel.itemName.text);
        Assert.Equal(new[] { false, false, false, false }, Shown());
    }

    [Fact]
    public void LimitsCountTheUnfrozenControlsAndTheFloatingPlatforms()
    {
        LimitationHolder limits = Find<LimitationHolder>("LimitationHolder");
        Play();
        // Only the player is unfrozen, so 2 Movable options less 1 leaves Unfrozen: 1; the float
        // platform is at rest, leaving Platforms at 1.
        Assert.Equal(new[] { "Unfrozen: 1", "Gravs: 1", "Platforms: 1" }, new[] { limits.MovesLeftText.text, limits.GravsLeftText.text, limits.PlatformsLeftText.text });
        Find<Control>("Crate").enabled = true;
        Find<VerticalCycle>("Float platform").goingUp = true;
        Play(2);
        // Unfreezing the crate spends the second Movable option and sending the platform up spends
        // the only float option, while Gravs stays at 1.
        Assert.Equal(new[] { "Unfrozen: 0", "Gravs: 1", "Platforms: 0" }, new[] { limits.MovesLeftText.text, limits.GravsLeftText.text, limits.PlatformsLeftText.text });
    }

    [Fact]
    public void TogglesThatWouldSpendWhatIsNotLeftAreGreyed()
    {
        DebugPanelController panel = Panel;
        LimitationHolder limits = Find<LimitationHolder>("LimitationHolder");
        // With every option at 0, toggles that would spend one are greyed to disabled_opacity; the
        // player's Movable, already unchecked, stays clickable at alpha 1.
        limits.isMovableOptions = limits.moveVerticallyOptions = limits.reverseGravityOptions = 0;
        Click("Crate");
        Assert.False(panel.itemMovableToggle.interactable);
        Assert.Equal(panel.disabled_opacity, LabelAlpha(panel.itemMovableToggle));
        Assert.False(panel.itemGravityToggle.interactable);
        Assert.Equal(panel.disabled_opacity, LabelAlpha(panel.itemGravityToggle));
        Click("Float platform");
        Assert.False(panel.itemVerticalCycleToggle.interactable);
        Assert.Equal(panel.disabled_opacity, LabelAlpha(panel.itemVerticalCycleToggle));
        Click("Player");
        Assert.True(panel.itemMovableToggle.interactable);
        Assert.Equal(1, LabelAlpha(panel.itemMovableToggle));
    }

    [Fact]
    public void UncheckingMovableUnfreezesTheTargetAndCheckingFreezesIt()
    {
        DebugPanelController panel = Panel;
        Control crate = Find<Control>("Crate");
        Rigidbody2D body = crate.GetComponent<Rigidbody2D>();
        Click("Crate");
        Flip(panel.itemMovableToggle, false, panel.toggleMovable);
        Assert.True(crate.enabled);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        // Unfreezing leaves only rotation frozen and makes the body dynamic, so the axis then
        // moves the crate past x 3.
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, body.constraints);
        Input.axes["Horizontal"] = 1;
        Play();
        Assert.True(crate.transform.position.x > 3);

        Flip(panel.itemMovableToggle, true, panel.toggleMovable);
        Assert.False(crate.enabled);
        Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation, body.constraints);
    }

    [Fact]
    public void FloatToggleSendsAPlatformAwayFromItsRestingEndAndBack()
    {
        DebugPanelController panel = Panel;
        VerticalCycle platform = Find<VerticalCycle>("Float platform");
        VerticalCycle lift = Lift();
        Click("Float platform");
        // The float platform rests at its low end, so checking Float sets goingUp; the Lift rests
        // at its top, so checking Float clears goingUp instead.
        Flip(panel.itemVerticalCycleToggle, true, panel.toggleVerticalCycle);
        Assert.True(platform.goingUp);
        Flip(panel.itemVerticalCycleToggle, false, panel.toggleVerticalCycle);
        Assert.False(platform.goingUp);

        Click("Lift");
        Flip(panel.itemVerticalCycleToggle, true, panel.toggleVerticalCycle);
        Assert.False(lift.goingUp);
        Flip(panel.itemVerticalCycleToggle, false, panel.toggleVerticalCycle);
        Assert.True(lift.goingUp);
    }

    [Fact]
    public void HorizontalCycleToggleStopsAndStartsThePlatform()
    {
        DebugPanelController panel = Panel;
        HorizontalCycle platform = Find<HorizontalCycle>("Moving platform");
        Click("Moving platform");
        Flip(panel.itemHorizontalCycleToggle, false, panel.toggleHorzitonalCycle);
        Assert.False(platform.enabled);
        Flip(panel.itemHorizontalCycleToggle, true, panel.toggleHorzitonalCycle);
        Assert.True(platform.enabled);
    }

    [Fact]
    public void WackyGravityReversesGravityAndSpendsOneGrav()
    {
        DebugPanelController panel = Panel;
        Rigidbody2D body = Find<Rigidbody2D>("Crate");
        LimitationHolder limits = Find<LimitationHolder>("LimitationHolder");
        Click("Crate");
        Flip(panel.itemGravityToggle, false, panel.toggleWackyGravity);
        Assert.Equal(-1, body.gravityScale);
        Assert.Equal(0, limits.reverseGravityOptions);
        // A second call while isOn is still false keeps gravity reversed.
        panel.toggleWackyGravity();
        Assert.Equal(-1, body.gravityScale);

        Flip(panel.itemGravityToggle, true, panel.toggleWackyGravity);
        Assert.Equal(1, body.gravityScale);
        // Checking again restores gravity scale 1 and gives the grav back.
        Assert.Equal(1, limits.reverseGravityOptions);
    }

    [Fact]
    public void EscapeOrTheRightButtonClosesThePanel()
    {
        DebugPanelController panel = Panel;
        AudioSource typing = Find<AudioSource>("Typing Sound");
        Click("Crate");
        Input.keys.Add("escape");
        Play();
        Input.keys.Clear();
        Assert.Same(Find<Select>("Crate").originalSprite, Find<SpriteRenderer>("Crate").sprite);
        Assert.True(typing.mute);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Null(panel.target);
        Input.axes["Horizontal"] = 1;
        Play();
        // With the panel closed the axis moves the player again, which ControlTests shows it does
        // not do while the panel is open.
        Assert.True(GameObject.Find("Player").transform.position.x > 0);

        Click("Crate");
        // Mouse button 1 is the right button; PlayFrame empties mouseButtonsDown after the frame.
        Input.mouseButtonsDown.Add(1);
        Play();
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void MusicSlowsWhileTheLaptopIsOpenAndRecoversAfter()
    {
        AudioSource music = GameObject.FindWithTag("music").GetComponent<AudioSource>();
        AudioChangerDebug changer = music.GetComponent<AudioChangerDebug>();
        Click("Crate");
        Play();
        // At pitchChangeRate 0.5 and deltaTime 0.02, one frame lowers the pitch from 1 to 0.99.
        Assert.Equal(1 - changer.pitchChangeRate * Time.deltaTime, music.pitch, 0.0001f);
        // At 0.01 a frame the pitch would reach 0.5 in 50 frames; 200 frames show it held at
        // minPitch.
        Play(200);
        Assert.Equal(changer.minPitch, music.pitch);

        Input.keys.Add("escape");
        // Escape stays held for all 200 frames; once the panel closes, the pitch climbs back to
        // maxPitch 1 and stops there.
        Play(200);
        Assert.Equal(changer.maxPitch, music.pitch);
    }
}
