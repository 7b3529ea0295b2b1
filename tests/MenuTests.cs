/*
 * These tests drive the main menu and the in-game pause menu through a GameHost, one scripted
 * command at a time. Each test starts from Play.Start or Play.Map and checks the effect of each
 * command on public fields, on SceneManager's active scene name or on Application.quitRequested. A
 * test that changes a scene or quits starts a new host for each case, because the result is read
 * from static engine state that the next command would overwrite.
 */
using System.Collections.Generic;
using App.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Each of the four open methods is paired with each of the three back methods, which makes
    /// twelve rounds on one host. Each round ends where it began, with only the main panel active.
    /// </summary>
    [Fact]
    public void MainMenuButtonsSwitchPanels()
    {
        GameHost host = Play.Start();
        var menu = host.Get<MainMenuController>();
        foreach (string open in new[] { "loadGames", "ShowLoadGamePanel", "OpenLoadGamePanel", "newGame" })
        {
            foreach (string back in new[] { "Back", "ShowMainMenu", "ReturnToMainMenu" })
            {
                host.Do("call MainMenuController." + open);
                Assert.False(menu.mainMenuPanel.activeSelf);
                // Only "newGame" is expected to show the new-game panel. The three other open
                // names all lead to the load panel.
                Assert.True((open == "newGame" ? menu.newGamePanel : menu.loadGamePanel).activeSelf);
                host.Do("call MainMenuController." + back);
                Assert.True(menu.mainMenuPanel.activeSelf);
                Assert.False(menu.newGamePanel.activeSelf || menu.loadGamePanel.activeSelf);
            }
        }
    }

    [Fact]
    public void NewGameOpensEachMapWithItsLeaderList()
    {
        // Each entry pairs a menu button with the StringTable text expected as the active scene
        // name, and with the text expected as the first entry of NationManager.leaderName once
        // that map is loaded.
        var maps = new (string button, string scene, string firstLeader)[]
        {
            ("loadBrit", StringTable.cf(), StringTable.cg()), ("loadMidE", StringTable.eo(), StringTable.ep()),
            ("loadAsia", StringTable.jx(), StringTable.jy()), ("loadMedi", StringTable.sn(), StringTable.so()),
            ("loadCar", StringTable.bbv(), StringTable.bbw())
        };
        foreach (var map in maps)
        {
            // A fresh host per map, because loading a scene replaces the one the previous button
            // opened.
            GameHost host = Play.Start();
            host.Do("call MainMenuController." + map.button);
            Assert.Equal(map.scene, SceneManager.GetActiveScene().name);
            Assert.Equal(map.firstLeader, host.Get<NationManager>().leaderName[0]);
        }
        // The sixth scene text is the one the pause menu's leave methods are expected to reach
        // further below.
        string[] buttons = { "OpenSceneOne", "OpenSceneTwo", "OpenSceneThree", "OpenSceneFour", "OpenSceneFive", "OpenSceneSix" };
        string[] scenes = { StringTable.cf(), StringTable.eo(), StringTable.jx(), StringTable.sn(), StringTable.bbv(), StringTable.bkd() };
        for (int i = 0; i < buttons.Length; i++)
        {
            Play.Start().Do("call MainMenuController." + buttons[i]);
            Assert.Equal(scenes[i], SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void ExitEndsTheProgram()
    {
        // The main menu's Exit is checked once, then the pause menu's two exit names each on a new
        // map.
        Play.Start().Do("call MainMenuController.Exit");
        Assert.True(Application.quitRequested);
        foreach (string exit in new[] { "Exit", "QuitApplication" })
        {
            GameHost host = Play.Map();
            // The flag set by the previous call must read false on the next Play.Map, so starting
            // a host has to clear it.
            Assert.False(Application.quitRequested);
            host.Do("call GameMenu." + exit);
            Assert.True(Application.quitRequested);
        }
    }

    [Fact]
    public void PhonesAreRefusedAtStart()
    {
        foreach (RuntimePlatform phone in new[] { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer })
        {
            // The platform is static engine state, so the finally block puts back LinuxPlayer even
            // when an assertion fails. Otherwise every later test would start as a phone.
            Application.platform = phone;
            try
            {
                GameHost host = Play.Start();
                Assert.Contains(StringTable.bla(), host.Output);
                Assert.True(Application.quitRequested);
            }
            finally
            {
                Application.platform = RuntimePlatform.LinuxPlayer;
            }
        }
        // With the platform restored, a normal start must not request a quit.
        Play.Start();
        Assert.False(Application.quitRequested);
    }

    [Fact]
    public void CameraMovesZoomsAndPansUnlessTyping()
    {
        GameHost host = Play.Map();
        Transform cam = Camera.main.transform;
        Vector3 start = cam.position;
        // The axis names come from StringTable. An axis value of 1 moves the camera +0.2 in x, and
        // -1 moves it -0.2 in y.
        host.Do("axis " + StringTable.ah() + " 1", "axis " + StringTable.b() + " -1");
        Assert.Equal(start.x + 0.2f, cam.position.x, 3);
        Assert.Equal(start.y - 0.2f, cam.position.y, 3);
        host.Do("axis " + StringTable.c() + " 1");
        // Traced sizes: the zoom axis at 1 gives 25. Equals takes it to 15 and two Minus presses
        // to 35, so each key step is 10. The zoom axis at 10 then lands on exactly 2, and one more
        // Minus gives 12.
        Assert.Equal(25f, Camera.main.orthographicSize, 3);
        host.Do("key Equals");
        Assert.Equal(15f, Camera.main.orthographicSize, 3);
        host.Do("key Minus", "key Minus");
        Assert.Equal(35f, Camera.main.orthographicSize, 3);
        host.Do("axis " + StringTable.c() + " 10");
        Assert.Equal(2f, Camera.main.orthographicSize, 3);
        host.Do("key Minus");
        Vector3 before = cam.position;
        // Drag with pointer button 2 moves right from x 50 to 52, and the camera moves the other
        // way, to a smaller x.
        host.Do("drag 2 50 25 52 25");
        Assert.True(cam.position.x < before.x);

        host.Do("call GameMenu.BeginTyping");
        before = cam.position;
        // While the typing flag is set, movement and zoom input are ignored, so both the position
        // and the size of 12 stay as they were.
        host.Do("axis " + StringTable.ah() + " 1", "key Equals");
        Assert.Equal(before.x, cam.position.x, 3);
        Assert.Equal(12f, Camera.main.orthographicSize, 3);
    }

    [Fact]
    public void PauseMenuTogglesAndOpensItsPanels()
    {
        GameHost host = Play.Map();
        var menu = host.Get<GameMenu>();
        Assert.False(menu.exitObject.activeSelf);
        host.Do("key Escape");
        Assert.True(menu.exitObject.activeSelf && menu.exitMenu.activeSelf);
        // Eight method names lead to three panels. Each panel must open while the exit menu hides,
        // and Back must bring the exit menu back with the save and load panels closed.
        var panels = new Dictionary<string, GameObject>
        {
            ["Save"] = menu.saveMenu, ["OpenSaveMenu"] = menu.saveMenu, ["Load"] = menu.loadMenu, ["OpenLoadMenu"] = menu.loadMenu,
            ["Weights"] = menu.weightMenu, ["ShowWeights"] = menu.weightMenu, ["OpenWeightMenu"] = menu.weightMenu, ["OpenWeightPanel"] = menu.weightMenu
        };
        foreach (var panel in panels)
        {
            host.Do("call GameMenu." + panel.Key);
            Assert.True(panel.Value.activeInHierarchy);
            Assert.False(menu.exitMenu.activeSelf);
            host.Do("call GameMenu.Back");
            Assert.True(menu.exitMenu.activeSelf);
            Assert.False(menu.saveMenu.activeSelf || menu.loadMenu.activeSelf);
        }
        host.Do("call GameMenu.Resume");
        Assert.False(menu.exitObject.activeSelf);
        // Two Escape presses toggle the menu open and shut again, so it ends closed.
        host.Do("key Escape", "key Escape");
        Assert.False(menu.exitObject.activeSelf);

        // Each entry reads "method field expected". The field is first set to the opposite value,
        // so the assertion passes only if the call really writes the expected value.
        string[] setters =
        {
            "ClearLeadering isLeadering false", "startMove isTyping false", "EnableRenaming isRenaming true", "stopCreate isCreating false", "startCreate isCreating true",
            "stopRenaming isRenaming false", "EnableLeadering isLeadering true", "startSaving isSaving true", "stopSaving isSaving false", "startRenaming isRenaming true",
            "startLeadering isLeadering true", "BeginRenaming isRenaming true", "BeginLeadering isLeadering true", "BeginCreating isCreating true", "stopMove isTyping true",
            "BeginTyping isTyping true", "RequestRenaming isRenaming true", "ClearSaving isSaving false", "stopCitying isCitying false", "ClearCreating isCreating false",
            "ClearTyping isTyping false", "ClearRenaming isRenaming false", "RequestTyping isTyping true", "BeginCitying isCitying true", "EndTyping isTyping false",
            "RequestCitying isCitying true", "SetRenamingFlag isRenaming true", "EndRenaming isRenaming false", "CancelRenaming isRenaming false", "SetLeaderingFlag isLeadering true",
            "EndCreating isCreating false", "startCitying isCitying true", "ResetRenaming isRenaming false", "SetTypingFlag isTyping true", "ResetLeadering isLeadering false",
            "BeginSaving isSaving true", "stopLeadering isLeadering false", "RequestLeadering isLeadering true"
        };
        foreach (string setter in setters)
        {
            string[] s = setter.Split(' ');
            var flag = typeof(GameMenu).GetField(s[1]);
            flag.SetValue(menu, s[2] != "true");
            host.Do("call GameMenu." + s[0]);
            Assert.Equal(s[2] == "true", flag.GetValue(menu));
        }

        foreach (string leave in new[] { "MainMenu", "LoadLinkedScene", "LoadAltScene" })
        {
            // Each leave method runs on a new map, since it switches the active scene.
            Play.Map().Do("call GameMenu." + leave);
            Assert.Equal(StringTable.bkd(), SceneManager.GetActiveScene().name);
        }
    }
}
