/*
 * Checks through played frames that the horizontal axis moves each enabled Control, that the
 * player stops once clicking the crate has opened the panel, and that Jump adds upward force only
 * after touching the Ground and only once per contact.
 */
using UnityEngine;
using Xunit;

public class ControlTests : LevelTest
{
    [Fact]
    public void HorizontalAxisMovesUnfrozenControlsButNotThePlayerWhileThePanelIsOpen()
    {
        Control player = Find<Control>("Player");
        Control crate = Find<Control>("Crate");
        Input.axes["Horizontal"] = 0.5f;
        Play();
        // Axis 0.5 times deltaTime 0.02 times speed 5 gives 0.05 after one frame, while the frozen
        // crate stays at 3.
        Assert.Equal(0.5f * Time.deltaTime * player.speed, player.transform.position.x, 0.0001f);
        Assert.Equal(3, crate.transform.position.x);

        Click("Crate");
        crate.enabled = true;
        float playerX = player.transform.position.x;
        Play();
        Assert.Equal(playerX, player.transform.position.x);
        Assert.Equal(3 + 0.5f * Time.deltaTime * crate.speed, crate.transform.position.x, 0.0001f);
    }

    [Fact]
    public void JumpPushesUpOnlyFromTheGround()
    {
        Control player = Find<Control>("Player");
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { transform = GameObject.Find("Moving platform").transform });
        Input.buttonsDown.Add("Jump");
        Play();
        Assert.Equal(0, body.totalForce.y);

        player.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { transform = GameObject.Find("Ground").transform });
        Input.buttonsDown.Add("Jump");
        Play();
        Assert.Equal(player.jumpForce, body.totalForce.y);
        // The jump used up the ground contact, so the next Jump leaves totalForce at a single
        // jumpForce.
        Assert.Equal(0, player.groundCount);
        Input.buttonsDown.Add("Jump");
        Play();
        Assert.Equal(player.jumpForce, body.totalForce.y);
    }
}
