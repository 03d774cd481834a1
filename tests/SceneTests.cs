/*
 * Checks the game's scene changes with xUnit. Each test loads or builds a scene, feeds it a key
 * press, a video time or a trigger message, and then reads the active scene's name through Active
 * to see where control went.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Xunit;

public class SceneTests : LevelTest
{
    static string Active => SceneManager.GetActiveScene().name;

    [Fact]
    public void ReturnOnTheTitleScreenLoadsTheIntro()
    {
        SceneManager.LoadScene("Title");
        Scenes.Title();
        Play();
        Assert.Equal("Title", Active);
        Input.keys.Add("return");
        Play();
        Assert.Equal("MenuTransition", Active);
    }

    [Fact]
    public void IntroLoadsTheLevelOnceTheVideoReachesItsDuration()
    {
        SceneManager.LoadScene("MenuTransition");
        Scenes.MenuTransition();
        VideoPlayer video = Find<VideoPlayer>("Intro video");
        menuOpener opener = video.GetComponent<menuOpener>();
        // The intro must stay one hundredth of a second short of its duration and switch once it
        // reaches that duration exactly, so the threshold is inclusive.
        video.time = opener.duration - 0.01;
        Play();
        Assert.Equal("MenuTransition", Active);
        video.time = opener.duration;
        Play();
        Assert.Equal(opener.sceneToLoad, Active);
    }

    [Fact]
    public void BirdKillsOnlyThePlayerAndReloadsTheLevel()
    {
        GameObject bird = GameObject.Find("Bird");
        AudioSource deathSound = Find<AudioSource>("Death Sound");
        // Crate goes first, so the checks show that a non-player collider neither plays the death
        // sound nor is removed.
        bird.SendMessage("OnTriggerEnter2D", Find<Collider2D>("Crate"));
        Assert.False(deathSound.isPlaying);
        Assert.True(GameObject.Find("Crate"));
        bird.SendMessage("OnTriggerEnter2D", Find<Collider2D>("Player"));
        Assert.True(deathSound.isPlaying);
        Assert.Equal("Level1", Active);
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void ExitLoadsItsSceneForThePlayerOnly()
    {
        ChangeLevel exit = Find<ChangeLevel>("Exit");
        exit.gameObject.SendMessage("OnTriggerEnter2D", Find<Collider2D>("Crate"));
        Assert.True(GameObject.Find("Crate"));
        exit.gameObject.SendMessage("OnTriggerEnter2D", Find<Collider2D>("Player"));
        Assert.Equal(exit.sceneName, Active);
    }

    [Fact]
    public void MusicOutlivesTheSceneAndTheNextScenesCopyDestroysItself()
    {
        GameObject music = GameObject.FindWithTag("keep_alive");
        // Loading Level1 drops the Player, while the object tagged keep_alive survives.
        SceneManager.LoadScene("Level1");
        Assert.Null(GameObject.Find("Player"));
        Assert.True(music);
        // Rebuilding the level adds another tagged copy; Single requires exactly one to remain,
        // and Same requires that it be the original.
        Scenes.Level();
        Assert.Same(music, Assert.Single(GameObject.FindGameObjectsWithTag("keep_alive")));
    }
}
