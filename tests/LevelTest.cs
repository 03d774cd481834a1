using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in a fresh copy of the example's level, loaded as the engine would load it.
public abstract class LevelTest
{
    protected readonly StringWriter log = new StringWriter();

    /// <summary>
    /// Tests share static state (live objects, Input, Time, Console), so the assembly runs them one
    /// at a time.
    /// </summary>
    protected LevelTest()
    {
        System.Console.SetOut(this.log);
        // Destroys the previous test's unkept roots. Kept music survives a load, so it is
        // destroyed by tag next.
        SceneManager.LoadScene("Level1");
        foreach (GameObject kept in GameObject.FindGameObjectsWithTag("keep_alive"))
            Object.Destroy(kept);
        Input.axes.Clear();
        Input.keys.Clear();
        Time.deltaTime = 0.02f;
        Scenes.Level();
    }

    protected static DebugPanelController Panel => Find<DebugPanelController>("UIDebugPanel");

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void Click(string name) => GameObject.Find(name).SendMessage("OnMouseDown");

    // A Float platform that starts at its top, as one with goingUp set in the inspector.
    protected static VerticalCycle Lift()
    {
        GameObject lift = new GameObject("Lift");
        lift.AddComponent<Select>();
        VerticalCycle cycle = lift.AddComponent<VerticalCycle>();
        cycle.goingUp = true;
        cycle.amplitude = 2;
        cycle.speed = 1;
        // Made outside Scenes, so it gets Awake and Start by hand.
        lift.SendMessage("Awake");
        lift.SendMessage("Start");
        return cycle;
    }

    protected static void Play(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
            Engine.PlayFrame();
    }
}
