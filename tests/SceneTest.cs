using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's scene is one shared world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scenes with the example's builders, in a save folder of its own, and runs
/// frames at 60 a second.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.build = Scenes.Build;
        Host.quit = false;
        Input.Hold("Horizontal", 0);
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    protected static void Wait(float seconds)
    {
        for (int frame = 0; frame < seconds * 60; frame++)
        {
            Host.Frame();
        }
    }

    protected static void Press(string button)
    {
        Input.Press(button);
        Host.Frame();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }

    /// <summary>The Game scene's player aims at rest, then hits at once.</summary>
    protected static void Launch()
    {
        Host.Load("Game");
        Host.Frame();
        Press("Fire1");
    }

    /// <summary>The player comes to rest there, as a landing would leave it.</summary>
    protected static void Land(float x, float y)
    {
        Find("player").transform.position = new Vector3(x, y, 0);
        Get<Rigidbody2D>("player").velocity = Vector2.zero;
    }
}
