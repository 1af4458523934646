/*
 * Fills the live scene for each scene name Host loads, in place of scene files. Objects made with
 * Make and Body get their components, and With sets serialized fields by reflection, private ones
 * included. Program gives Build to Host as its builder, so it runs on the first load and again on
 * each SceneManager.LoadScene. A name it does not know leaves the scene empty.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes "Carrier", "Game Select" and "Game" in the live scene, as their scene files
/// would hold them: plain objects with their components and [SerializeField] fields set.
/// </summary>
public static class Scenes
{
    public static void Build(string name)
    {
        Console.WriteLine("Scene: " + name);
        if (name == "Carrier")
        {
            Carrier();
        }
        else if (name == "Game Select")
        {
            // All three scripts share one object, so "click menu" with a method of any of them
            // reaches it.
            GameObject menu = new GameObject("menu");
            menu.AddComponent<NewGameButton>();
            menu.AddComponent<SceneLoader>();
            menu.AddComponent<QuitButton>();
        }
        else if (name == "Game")
        {
            Game();
        }
    }

    /// <summary>Sets a field of the component, private or not, as a scene file does.</summary>
    public static T With<T>(this T component, string field, object value) where T : Component
    {
        // GetField looks on T, the static type, so the field must be declared there. A misspelled
        // name gives null, and SetValue then throws NullReferenceException.
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        return component;
    }

    private static void Carrier()
    {
        GameObject canvas = new GameObject("canvas");
        StoryDialogueManager story = new GameObject("story").AddComponent<StoryDialogueManager>();
        story.TextCanvas = canvas;
        story.DisplayText = Make("text", 0, 0, canvas).AddComponent<TextMeshProUGUI>();
        story.sentences = new[] { "The hold is dark.", "Climb." };
        new GameObject("loader").AddComponent<SceneLoader>();
    }

    private static void Game()
    {
        GameObject player = Make("player", 0, 0);
        player.tag = "player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        Launcher launcher = player.AddComponent<Launcher>();

        GameObject slider = Make("slider", 0, 0);
        // Inactive objects get no Start or Update in a frame, so HitSlider waits until something
        // activates the slider.
        slider.SetActive(false);
        HitSlider hitSlider = slider.AddComponent<HitSlider>().With("launcher", launcher).With("slider", slider.AddComponent<Slider>());
        GameStatus gameStatus = Make("status", 0, 0).AddComponent<GameStatus>().With("launcher", launcher);
        // The launcher is made first and wired last, because the status, slider and hands each
        // hold it and it holds them in turn.
        launcher.With("gameStatus", gameStatus).With("hitSlider", hitSlider).With("latchedGrabRadius", .8f)
            .With("hand", Hand("hand", -.5f, player, launcher)).With("hand1", Hand("hand1", .5f, player, launcher));

        GameObject pause = Make("pause", 0, 0);
        // The jumps and falls texts below are its children, so they are inactive in the hierarchy
        // along with it.
        pause.SetActive(false);
        Make("ui", 0, 0).AddComponent<UIManager>().With("Menu", pause)
            .With("jumpsText", Make("jumps", 0, 0, pause).AddComponent<TextMeshProUGUI>())
            .With("fallsText", Make("falls", 0, 0, pause).AddComponent<TextMeshProUGUI>());
        Make("loader", 0, 0).AddComponent<SceneLoader>();

        // Body gives walls and blocks a Rigidbody2D, which Grabber needs before it grabs what it
        // meets.
        Body("wall", -3, 2).tag = "wall";
        GameObject block = Body("block", 3, 2);
        block.tag = "block";
        block.AddComponent<Rotator>().With("rotateDegrees", 90f).With("waitTime", 2f).With("rotateSpeed", 30f);

        GameObject door = Make("door", 6, 0);
        door.AddComponent<HingeJoint2D>();
        door.AddComponent<SwingingDoor>().With("openSpeed", 90f).With("closeSpeed", -90f);
        GameObject lamp = Make("lamp", 0, 5);
        lamp.AddComponent<Pulse>().With("light", lamp.AddComponent<Light>());
        GameObject popper = Make("popper", -6, 0);
        // A trigger makes Host.Touch send OnTrigger messages instead of collision ones.
        popper.AddComponent<Collider2D>().isTrigger = true;
        popper.AddComponent<Popper>().With("animator", popper.AddComponent<Animator>());
        GameObject end = Make("end", 10, 0);
        end.AddComponent<Collider2D>().isTrigger = true;
        end.AddComponent<TerminationStarter>();
        GameObject darkness = Make("darkness", 0, 0);
        // Alpha 0 makes the darkness start fully see-through; DarknessFilter.FadeIn raises it to
        // 1.
        darkness.AddComponent<Image>().color = new Color(0, 0, 0, 0);
        darkness.AddComponent<DarknessFilter>();
    }

    private static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        // The parent is set before the position, so x and y are world coordinates even for a
        // child. A hand at -0.5 under a player at 0 sits at -0.5 in the world.
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject;
    }

    private static GameObject Body(string name, float x, float y)
    {
        GameObject body = Make(name, x, y);
        body.AddComponent<Rigidbody2D>();
        body.AddComponent<Collider2D>();
        return body;
    }

    private static Grabber Hand(string name, float x, GameObject player, Launcher launcher)
    {
        GameObject hand = Make(name, x, 0, player);
        hand.AddComponent<HingeJoint2D>().enabled = false;
        hand.AddComponent<FixedJoint2D>().enabled = false;
        // CircleCollider2D counts as a Collider2D, so Host.Touch can pair a hand with a wall.
        hand.AddComponent<CircleCollider2D>().isTrigger = true;
        return hand.AddComponent<Grabber>().With("launcher", launcher);
    }
}
