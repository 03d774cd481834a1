/*
 * Plays frames on the level's moving objects and checks the player's sprite and animator, the
 * float platform's rise and fall between 0 and its amplitude, the moving platform's turning
 * points, a rider carried by a platform, and the messages the crate writes to the captured console
 * on hover and click.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : LevelTest
{
    [Fact]
    public void PlayerSpriteFacesTheWalkAndTheAnimatorFollowsSpeedAndLaptop()
    {
        Control player = Find<Control>("Player");
        SpriteRenderer sprite = player.GetComponent<SpriteRenderer>();
        Animator anim = player.GetComponent<Animator>();
        Input.axes["Horizontal"] = -1;
        Play();
        Assert.True(sprite.flipX);
        // The animator's VelocityX is ten times the player's absolute horizontal velocity, and the
        // sprite is flipped while walking left.
        Assert.Equal(player.VelXAbs * 10, anim.GetFloat("VelocityX"));
        Assert.True(anim.GetFloat("VelocityX") > 0);
        Assert.False(anim.GetBool("LaptopEnabled"));

        Input.axes["Horizontal"] = 1;
        Play();
        Assert.False(sprite.flipX);
        Click("Crate");
        Play();
        Assert.True(anim.GetBool("LaptopEnabled"));
    }

    [Fact]
    public void FloatPlatformRisesByItsAmplitudeAndSinksBack()
    {
        VerticalCycle platform = Find<VerticalCycle>("Float platform");
        platform.goingUp = true;
        Play(2);
        // The height after two frames serves as the tolerance for the end positions checked below.
        float step = platform.transform.position.y;
        Assert.True(step > 0);
        Assert.True(platform.isEnabled);
        Play(200);
        Assert.Equal(platform.amplitude, platform.transform.position.y, step);

        platform.goingUp = false;
        Play(200);
        Assert.Equal(0, platform.transform.position.y, step);
        Assert.False(platform.isEnabled);

        VerticalCycle lift = Lift();
        // A lift with goingUp set before Start begins at its amplitude and stays disabled until
        // goingUp is cleared.
        Assert.Equal(lift.amplitude, lift.transform.position.y);
        Assert.True(lift.startedGoingUp);
        Play();
        Assert.False(lift.isEnabled);
        lift.goingUp = false;
        Play();
        Assert.True(lift.isEnabled);
    }

    [Fact]
    public void MovingPlatformTurnsBackAtItsAmplitudeAndStaysStillWhenDisabled()
    {
        HorizontalCycle platform = Find<HorizontalCycle>("Moving platform");
        float start = platform.transform.position.x;
        // At speed 2 and deltaTime 0.02 one frame moves 0.04, so each turning point may pass the
        // amplitude by at most about one step.
        float step = platform.speed * Time.deltaTime;
        float min = start, max = start;
        for (int i = 0; i < 300; i++)
        {
            Play();
            min = System.Math.Min(min, platform.transform.position.x);
            max = System.Math.Max(max, platform.transform.position.x);
        }
        Assert.InRange(max - start, platform.amplitude, platform.amplitude + step * 1.01f);
        Assert.InRange(start - min, platform.amplitude, platform.amplitude + step * 1.01f);

        // A long frame past the edge, then short ones: it turns back once and does not drift away.
        platform.transform.position = new Vector3(start + platform.amplitude - 0.1f, 1, 0);
        platform.speed = 2;
        // If a frame moves speed times deltaTime and the platform turns at once, this 0.5 s frame
        // moves 1.0, ending 0.9 past the edge; five 0.02 s frames back take 0.2, leaving it near
        // edge plus 0.7, under the 0.8 bound.
        Time.deltaTime = 0.5f;
        Play();
        Time.deltaTime = 0.02f;
        Play(5);
        Assert.True(platform.speed < 0);
        Assert.True(platform.transform.position.x < start + platform.amplitude + 0.8f);

        platform.enabled = false;
        float x = platform.transform.position.x;
        Play(10);
        Assert.Equal(x, platform.transform.position.x);
    }

    [Fact]
    public void RiderMovesWithThePlatformUntilItLeaves()
    {
        Transform player = GameObject.Find("Player").transform;
        Collider2D platform = Find<Collider2D>("Moving platform");
        player.gameObject.SendMessage("OnTriggerEnter2D", platform);
        Assert.Same(platform.transform, player.parent);
        Play(10);
        // The player starts at x 0 and the platform at x 10, and a child moves by its parent's
        // change in position, so the gap stays 10.
        Assert.Equal(platform.transform.position.x - 10, player.position.x, 0.0001f);
        Assert.NotEqual(0, player.position.x);

        player.gameObject.SendMessage("OnTriggerExit2D", platform);
        Assert.Null(player.parent);
        float x = player.position.x;
        Play(10);
        Assert.Equal(x, player.position.x);
    }

    [Fact]
    public void HoveringAMovableTurnsItBlueAndClickingLogs()
    {
        GameObject crate = GameObject.Find("Crate");
        crate.SendMessage("OnMouseOver");
        Assert.Equal(Color.blue, crate.GetComponent<SpriteRenderer>().color);
        // LevelTest sends console output to its log, where the crate's hover and click messages
        // land.
        Assert.Contains("Over !", this.log.ToString());
        crate.SendMessage("OnMouseDown");
        Assert.Contains("Click !", this.log.ToString());
    }
}
