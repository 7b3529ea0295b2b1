/*
 * These tests save a game through the pause menu and load it back, then compare a JSON snapshot of
 * the map, the nations, the cards and the turn state taken before and after. A second host pointed
 * at the first host's Application.persistentDataPath stands in for a restarted program reading the
 * same save files. The tests also check the save and load lists built by several interchangeable
 * methods, and what happens when a listed save's file has been deleted.
 */
using System.IO;
using System.Linq;
using App.Text;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveTests
{
    // Everything a save restores, as one text to compare.
    static string State(GameHost host)
    {
        // The snapshot puts tiles in order by x*1000+y, so the comparison does not depend on
        // dictionary order. The ordering holds while y stays in 0..999, for example (5, 30) gives
        // 5030 and sorts before (6, 0) at 6000.
        var tiles = host.Get<MapController>();
        var card = host.Get<NationManager>();
        var brush = host.Get<NationPainter>();
        return JsonUtility.ToJson(new
        {
            tiles = tiles.tileDataDict.OrderBy(t => t.Key.x * 1000 + t.Key.y).Select(t => new { t.Key, t.Value.kingdomIndex, t.Value.originIndex, t.Value.tileColor, t.Value.originColor, t.Value.leaderIndex, t.Value.traitIndex, t.Value.terrainIndex, t.Value.CityIndex }),
            tiles.kingdomNames, tiles.kingdomColors, tiles.originNames, tiles.originColors, tiles.leaderNames, tiles.leaderTraits, tiles.terrainTraits, tiles.fortLocations,
            forts = tiles.forts.Select(f => f.name + f.location), markers = tiles.markers.transform.Cast<Transform>().Select(m => m.GetComponentInChildren<TextMeshProUGUI>().text + m.position),
            cards = card.allCards.Select(c => c.cardName + c.weight), brush.colorPower, brush.maxPower, brush.selectedNation, card.turnCount, card.cardName, card.isBuilt, card.nextTurn
        }, false);
    }

    [Fact]
    public void SavedGameLoadsBackFromTheLoadList()
    {
        // Two nations are founded a turn apart. A city named Tamworth is then added, which leaves
        // the turn count at 2 before the snapshot.
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        host.Deck(StringTable.y());
        host.Do("click 1 5 5", "key Space");
        host.Found("Mercia", 5, 30, 0.5f);
        host.Deck(StringTable.ba());
        host.Do("click 1 5 30", "key Space", "click 0 6 30", "set CityNameInput Tamworth", "call MapController.NameCity");
        Assert.Equal(2, host.Get<NationManager>().turnCount);
        string saved = State(host);

        // Return saves only while the typing and saving flags are set, so both are raised before
        // the key is pressed.
        host.Do("key Escape", "call GameMenu.Save", "set SaveName realm", "call GameMenu.BeginTyping", "call GameMenu.BeginSaving", "key Return");
        Assert.Contains("Label: realm", host.Run("show"));
        host.Do("call GameMenu.Load", "press realm");
        Assert.Equal(saved, State(host));
        // Loading must also close the card weight menu that a fresh map starts with.
        Assert.False(host.Get<CardWeightMenu>().gameObject.activeSelf);

        // A new host reads the first host's save folder, so the save must load from the main menu
        // into its map with the same snapshot.
        host = Play.Start(Application.persistentDataPath);
        host.Do("call MainMenuController.loadGames", "press realm");
        Assert.Equal(StringTable.cf(), SceneManager.GetActiveScene().name);
        Assert.Equal(saved, State(host));
        // This also checks that the loaded game still plays a turn normally.
        host.NextDrawOnlyConquers();
    }

    [Fact]
    public void EachSaveMethodWritesAListedSave()
    {
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        host.Do("key Escape", "call GameMenu.Save");
        string[] methods = { "SaveGameAsNew", "SaveGameToFile", "SaveGameWithBackup" };
        // Three save methods write three differently named saves, and all three must show up in
        // both menus' name lists.
        foreach (string method in methods)
        {
            host.Do("set SaveName " + method, "call SaveManager." + method);
        }
        var save = host.Get<SaveManager>();
        Assert.Equal(methods.OrderBy(m => m), save.ListSaveNames().OrderBy(m => m));
        // Each rebuild is run after the previous one and must still give exactly 3 entries, so a
        // rebuild replaces the list's children rather than adding to them.
        foreach (string rebuild in new[] { "RebuildSaveList", "RefreshSaveList" })
        {
            host.Do("call SaveManager." + rebuild);
            Assert.Equal(3, save.savePanel.Cast<Transform>().Count());
        }
        host.Do("call GameMenu.Back", "call GameMenu.Load");
        string list = host.Run("show");
        Assert.All(methods, m => Assert.Contains("Label: " + m, list));
        var load = host.Get<SaveLoadMenu>();
        foreach (var names in new[] { load.ListSaveNames(), load.ListSaveFileNames(), load.ListSaveFileNamesAlt(), load.ListSaveFileNamesExtra() })
        {
            Assert.Equal(methods.OrderBy(m => m), names.OrderBy(m => m));
        }
        // The same rule holds for each of the three load-list builders.
        foreach (string build in new[] { "PopulateLoadList", "BuildLoadList", "RefreshLoadList" })
        {
            host.Do("call SaveLoadMenu." + build);
            Assert.Equal(3, load.loadPanel.Cast<Transform>().Count());
        }
    }

    [Fact]
    public void ListedSaveWhoseFileIsGoneWarnsAndLoadsNothing()
    {
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        host.Do("key Escape", "call GameMenu.Save", "set SaveName gone", "call SaveManager.SaveGameAsCopy", "call GameMenu.Load");
        // Each read method must print its own first message with the save's name while the file
        // exists. Each has a second message, checked below, for when the file is missing.
        var reads = new[] { ("ReadSaveFile", StringTable.bkl(), StringTable.bkm()), ("ReadSaveEntry", StringTable.bkp(), StringTable.bkq()), ("ReadSaveData", StringTable.bks(), StringTable.bkt()), ("ReadSaveRecord", StringTable.bkv(), StringTable.bkw()) };
        foreach (var read in reads) Assert.Contains(read.Item2 + "gone", host.Do($"call SaveLoadMenu.{read.Item1} gone"));

        host = Play.Start(Application.persistentDataPath);
        host.Do("call MainMenuController.loadGames");
        // The file is deleted after the load list was built, so the entry is still listed but its
        // file is gone.
        File.Delete(Path.Combine(Application.persistentDataPath, "gone" + StringTable.bku()));
        Assert.Contains(StringTable.bkm() + "gone", host.Do("press gone"));
        // The failed load must leave the program on the scene it started in.
        Assert.Equal(StringTable.bkd(), SceneManager.GetActiveScene().name);
        foreach (var read in reads) Assert.Contains(read.Item3 + "gone", host.Do($"call SaveLoadMenu.{read.Item1} gone"));
    }
}
