// The host's part, which Unity plays in the real game: when a scene is loaded, Scenes.Lay builds
// its objects with the game's own classes, as its scene file would; the lines below then drive the
// frames and the mouse as a player would, and print what the scripts did.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Plays one scripted session: with Application.onLoad set to Scenes.Lay, each LoadLevel clears the
// live objects and lays out the named scene. Each Time.Frame(0.25f) then advances the clock,
// starts new scripts, runs every Update and resumes due coroutines. The run goes from the main
// menu to level select and the level given by the saved progress, drags and releases Handle0,
// waits, then takes NextLevel and the mode menu, printing state after each step.
Application.onLoad = Scenes.Lay;
Application.LoadLevel("MainMenu");
// A frame after each load lets the freshly laid scripts run Awake and Start before any of their
// methods are called.
Time.Frame(0.25f);
Scenes.Get<MainMenuController>("MainMenu").Play();
Time.Frame(0.25f);
// GetInt gives 0 for an absent key, so with no saved prefs this plays Level0.
ShowLevelSelect().PlayLevel(PlayerPrefs.GetInt("progress"));
Time.Frame(0.25f);

var controller = Scenes.Get<Controller>("Controller");
System.Console.WriteLine($"Title: {controller.title.text}");
var handle = GameObject.Find("Handle0");
var end = GameObject.Find("Line0a");
var line = Scenes.Get<LineRenderer>("Line0");
Input.mousePosition = handle.transform.position;
Input.mouseDown = true;
// With no physics to raise mouse events, SendMessage calls OnMouseDown by name on each script of
// the handle; mouseDown is cleared again at the end of the next frame.
handle.SendMessage("OnMouseDown");
for (var i = 1; i <= 4; i++) {
    // The mouse steps through (-1, 1), (0, 2), (1, 3) and (2, 4), one point a frame; with the
    // camera at (0, 0, -10), ScreenPointToRay casts the last from (2, 4, -10) along +z.
    Input.mousePosition = new Vector3(-2 + i, i, 0);
    Time.Frame(0.25f);
}
// Line0a hangs under Lines at (1, 1), so its printed world position is its localPosition plus (1,
// 1).
System.Console.WriteLine($"Handle at {handle.transform.position}; its line end at {end.transform.position}; " +
    $"line drawn from {line.GetPosition(0)} to {line.GetPosition(1)}");
handle.SendMessage("OnMouseUp");
System.Console.WriteLine($"Released: gameOver {controller.gameOver}");
for (var i = 0; i < 6; i++) Time.Frame(0.25f);
System.Console.WriteLine($"Win panel at {controller.winObject.transform.position}; " +
    $"KillMe object gone: {GameObject.Find("KillMe") == null}");
controller.NextLevel();
Time.Frame(0.25f);
ShowLevelSelect();

Application.LoadLevel("ModeMenu");
Time.Frame(0.25f);
System.Console.WriteLine($"Mode menu shows: {Scenes.Get<Text>("Best").text}");
Scenes.Get<Menu>("ModeMenu").Mode2();
System.Console.WriteLine($"Mode saved: {PlayerPrefs.GetInt("mode")}; scene loaded: {Application.loadedLevelName}");

// Needs LevelSelect loaded and framed, since Get throws when no object has the name; returns the
// controller so a level can be played from it.
static LevelSelectController ShowLevelSelect() {
    var select = Scenes.Get<LevelSelectController>("LevelSelect");
    var shown = select.levelButton.Where(b => b.activeSelf).Select(b => b.name);
    System.Console.WriteLine($"Level select: progress {select.progress}; buttons shown: {string.Join(", ", shown)}");
    return select;
}

public static class Scenes {
    /// <summary>
    /// Given both to each line's startColor and to the controller's colourCheck, so every line
    /// starts in the colour the win check compares against.
    /// </summary>
    static readonly Color green = new Color(0, 1, 0, 1);

    /// <summary>
    /// Find takes the first live object with that name and GetComponent its first T; a missing
    /// object throws NullReferenceException, a missing component gives null.
    /// </summary>
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null) {
        var made = new GameObject(name) { tag = tag };
        // The parent is set before the position so the setter stores the offset from it: Line0a
        // asked for (-1.5, 0) under Lines at (1, 1) keeps localPosition (-2.5, -1).
        made.transform.parent = parent?.transform;
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    public static void Lay(string scene) {
        if (scene == "MainMenu") Make("MainMenu").AddComponent<MainMenuController>();
        if (scene == "LevelSelect") {
            var select = Make("LevelSelect").AddComponent<LevelSelectController>();
            select.levelButton = new[] { Make("Button0"), Make("Button1"), Make("Button2") };
        }
        if (scene == "ModeMenu") {
            var menu = Make("ModeMenu").AddComponent<Menu>();
            menu.bestUI = Make("Best");
            menu.bestUI.AddComponent<Text>();
        }
        // Level3 gives Substring "3" and Level(3); LevelSelect also starts with Level, but
        // "Select" fails to parse, so only its own block lays it.
        if (scene.StartsWith("Level") && int.TryParse(scene.Substring(5), out var number)) Level(number);
    }

    /// <summary>Three handles in a triangle, a line along each side with its ends beside the handles.</summary>
    static void Level(int number) {
        var controller = Make("Controller").AddComponent<Controller>();
        controller.levelNumber = number;
        controller.title = Make("Title").AddComponent<Text>();
        controller.colourCheck = green;
        controller.distance = 10;
        controller.winObject = Make("WinPanel", 0, 20);
        controller.winPos = Make("WinPos");
        Make("Camera", tag: "MainCamera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        Make("Level").AddComponent<LevelController>();
        float[] x = { -2, 2, 0 }, y = { 0, 0, 3 };
        for (var i = 0; i < 3; i++) Make("Handle" + i, x[i], y[i], "Handle").AddComponent<Handle>();
        var lines = Make("Lines", 1, 1);
        for (var i = 0; i < 3; i++) {
            var line = Make("Line" + i, 0, 0, "Line", lines);
            line.AddComponent<LineRenderer>().startColor = green;
            var drawn = line.AddComponent<Line>();
            drawn.pos1 = Make("Line" + i + "a", x[i] + 0.5f, y[i], parent: lines);
            drawn.pos2 = Make("Line" + i + "b", x[(i + 1) % 3] - 0.5f, y[(i + 1) % 3], parent: lines);
            drawn.pos1.AddComponent<LineChild>();
            drawn.pos2.AddComponent<LineChild>();
        }
        var edge = Make("Edge");
        edge.AddComponent<EdgeCollider2D>();
        edge.AddComponent<Test>().newPoints = new Vector2[2];
        Make("KillMe").AddComponent<KillMe>().waitTime = 1;
    }
}
