// One test a job, through the scenes as the example lays them out. The engine stand-in keeps its
// state in statics, so the tests run one at a time, each from a fresh scene and empty PlayerPrefs.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one; DeleteAll clears
    /// only the keys in memory, not the prefs file.
    /// </summary>
    public GameTests() {
        PlayerPrefs.DeleteAll();
        Application.onLoad = Scenes.Lay;
    }

    /// <summary>
    /// The frame after loading gives the scene's scripts Awake and Start before the test touches
    /// them.
    /// </summary>
    static T Load<T>(string scene, string name) {
        Application.LoadLevel(scene);
        Time.Frame(0.25f);
        return Scenes.Get<T>(name);
    }

    [Fact]
    public void PlayOpensLevelSelect() {
        Load<MainMenuController>("MainMenu", "MainMenu").Play();
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void LevelSelectSavesDefaultsThenShowsSavedProgress() {
        // Empty prefs give progress 0, and the scene is expected to store both keys.
        Assert.Equal(0, Load<LevelSelectController>("LevelSelect", "LevelSelect").progress);
        Assert.True(PlayerPrefs.HasKey("progress") && PlayerPrefs.HasKey("previoussave"));
        PlayerPrefs.SetInt("progress", 1);
        var select = Load<LevelSelectController>("LevelSelect", "LevelSelect");
        Assert.Equal(1, select.progress);
        // Progress 1 should leave only the first two of the three buttons active.
        Assert.Equal(new[] { true, true, false }, Array.ConvertAll(select.levelButton, b => b.activeSelf));
        select.PlayLevel(3);
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void DraggedHandleMovesItsLineEnd() {
        var controller = Load<Controller>("Level0", "Controller");
        Assert.Equal("LEVEL 1", controller.title.text);
        controller.distance = 5;
        var handle = GameObject.Find("Handle0");
        handle.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(4, 5, 0);
        Time.Frame(0.25f);
        Time.Frame(0.25f);
        Assert.Equal(new Vector3(4, 5, 0), handle.transform.position);
        var line = Scenes.Get<Line>("Line0");
        Assert.Equal(new Vector3(4, 5, 0), line.pos1.transform.position);
        // Lines sits at (1, 1), so these compare the renderer with the ends' local positions,
        // which differ from their world ones by (1, 1).
        Assert.Equal(line.pos1.transform.localPosition, line.GetComponent<LineRenderer>().GetPosition(0));
        Assert.Equal(line.pos2.transform.localPosition, line.GetComponent<LineRenderer>().GetPosition(1));
    }

    [Fact]
    public void ReleaseWinsOnlyWhenEveryLineShowsTheWinColour() {
        var controller = Load<Controller>("Level0", "Controller");
        var handle = GameObject.Find("Handle0");
        var line = Scenes.Get<LineRenderer>("Line1");
        // One red line among green ones must keep a release from winning.
        line.startColor = new Color(1, 0, 0, 1);
        handle.SendMessage("OnMouseUp");
        Assert.False(controller.gameOver);
        line.startColor = controller.colourCheck;
        handle.SendMessage("OnMouseUp");
        Assert.True(controller.gameOver);
        // Once the game is over, pressing a handle is expected not to attach it.
        handle.SendMessage("OnMouseDown");
        Assert.False(handle.GetComponent<Handle>().attached);
        // Six frames, 1.5 s, are expected to be enough for the win panel to reach WinPos.
        for (var i = 0; i < 6; i++) Time.Frame(0.25f);
        Assert.Equal(controller.winPos.transform.position, controller.winObject.transform.position);
    }

    [Fact]
    public void NextLevelRaisesProgressOnlyFromTheHighestLevel() {
        // From progress 1, finishing Level0 leaves it at 1, while finishing Level1 raises it to 2.
        PlayerPrefs.SetInt("progress", 1);
        Load<Controller>("Level0", "Controller").NextLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("progress"));
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Load<Controller>("Level1", "Controller").NextLevel();
        Assert.Equal(2, PlayerPrefs.GetInt("progress"));
        var controller = Load<Controller>("Level1", "Controller");
        controller.Restart();
        Assert.Equal("Level1", Application.loadedLevelName);
        // Restart must reload the scene, leaving a different Controller.
        Assert.NotSame(controller, Scenes.Get<Controller>("Controller"));
        controller.Home();
        Assert.Equal("LevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void ModeMenuShowsBestAndSavesTheMode() {
        Assert.Equal("BEST: 0", Load<Menu>("ModeMenu", "ModeMenu").bestUI.GetComponent<Text>().text);
        // Mode1 to Mode3 are expected to save 0 to 2, each called on a freshly loaded ModeMenu.
        Action<Menu>[] modes = { m => m.Mode1(), m => m.Mode2(), m => m.Mode3() };
        for (var i = 0; i < modes.Length; i++) {
            modes[i](Load<Menu>("ModeMenu", "ModeMenu"));
            Assert.Equal(i, PlayerPrefs.GetInt("mode"));
            Assert.Equal("MainScene", Application.loadedLevelName);
        }
    }

    [Fact]
    public void KillMeGoesAfterItsWaitTime() {
        Load<Controller>("Level0", "Controller");
        // Time.time carries over between tests, so only the gap counts: the load frame and three
        // more span 0.75 s, and the fourth reaches the 1 s waitTime. Quarter seconds add exactly
        // in binary floats, so that boundary is met exactly.
        for (var i = 0; i < 3; i++) Time.Frame(0.25f);
        Assert.NotNull(GameObject.Find("KillMe"));
        Time.Frame(0.25f);
        Assert.Null(GameObject.Find("KillMe"));
    }

    [Fact]
    public void TestSetsTheEdgePoints() {
        var edge = Load<EdgeCollider2D>("Level0", "Edge");
        Assert.Equal(new[] { new Vector2(100, 100), new Vector2(1000, 1000) }, edge.points);
    }
}
