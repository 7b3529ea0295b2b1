/*
 * These tests drive the map tools on a game whose first nation, founded by the Wessex helper, has
 * kingdom index 1, with 0 used for unclaimed land. They cover the nation inspector and its name,
 * leader and colour editors, map modes and terrain reading, fort protection, brush sizes, the name
 * tag, the pixel grid and the leader names list. Most checks read MapController's tile dictionary
 * and tilemap colours, or NationPainter's fields, after scripted clicks, keys and method calls.
 */
using System.Linq;
using App.Text;
using TMPro;
using UnityEngine;
using Xunit;

public class ToolTests
{
    static GameHost Wessex()
    {
        GameHost host = Play.Map();
        // The hue of 0.3 only sets Wessex's colour, which the colour tests later replace.
        host.Found("Wessex", 5, 5, 0.3f);
        return host;
    }

    [Fact]
    public void LeftClickInspectsANationAndRightClickSelectsIt()
    {
        GameHost host = Wessex();
        var brush = host.Get<NationPainter>();
        var tiles = host.Get<MapController>();
        // Button 0 is a left click and 1 a right click. Clicking (5, 5), a Wessex tile, fills the
        // inspector from index 1 of MapController's name, leader and trait lists.
        host.Do("click 0 5 5");
        Assert.True(brush.inspectorObject.activeSelf);
        Assert.Equal("Wessex", brush.inspectorName.text);
        Assert.Equal("Originally from: Wessex", brush.inspectorOrigin.text);
        Assert.Equal("Ruler: " + tiles.leaderNames[1], brush.inspectorLeader.text);
        Assert.Equal("Leader: " + tiles.leaderTraits[1] + " - Terrain: " + tiles.terrainTraits[1], brush.traitText.text);
        Assert.Equal("Tiles: " + tiles.CountTilesOfKingdom(1), brush.tileCountInspector.text);
        Assert.All(brush.inspectorColor, i => Assert.Equal(0.8f, i.color.a, 3));
        // Clicking (60, 5) is expected to close the inspector, as the name editor test below also
        // relies on.
        host.Do("click 0 60 5");
        Assert.False(brush.inspectorObject.activeSelf);
        // A right click on the nation selects index 1 and closes the inspector that the left click
        // just opened.
        host.Do("click 0 5 5", "click 1 5 5");
        Assert.Equal(1, brush.selectedNation);
        Assert.False(brush.inspectorObject.activeSelf);
    }

    [Fact]
    public void NationNameAndLeaderAreEditedFromTheInspector()
    {
        GameHost host = Wessex();
        var brush = host.Get<NationPainter>();
        var tiles = host.Get<MapController>();
        // editNationNameButton toggles. The first call opens the editor filled with the current
        // name, and the next call commits the typed text.
        host.Do("click 0 5 5", "call NationPainter.editNationNameButton");
        Assert.Equal("Wessex", brush.editNameInput.text);
        host.Do("set EditNameInput Essex", "call NationPainter.editNationNameButton");
        Assert.Equal("Essex", tiles.kingdomNames[1]);
        Assert.Equal("Essex", brush.inspectorName.text);
        // The name is committed in three ways: pressing the button again, pressing Return with the
        // typing and renaming flags raised, and calling ConfirmNameChange, which also hides the
        // input.
        host.Do("call NationPainter.editNationNameButton", "set EditNameInput Kent", "call GameMenu.BeginTyping", "call GameMenu.BeginRenaming", "key Return");
        Assert.Equal("Kent", tiles.kingdomNames[1]);
        host.Do("call NationPainter.editNationNameButton", "set EditNameInput Sussex", "call NationPainter.ConfirmNameChange");
        Assert.Equal("Sussex", tiles.kingdomNames[1]);
        Assert.False(brush.editNameInput.gameObject.activeSelf);

        // The leader editor follows the same three commit paths, with the leadering flag in place
        // of the renaming flag.
        host.Do("call NationPainter.editLeaderButton", "set EditLeaderInput Ceadda", "call NationPainter.editLeaderButton");
        Assert.Equal("Ceadda", tiles.leaderNames[1]);
        Assert.Equal("Ruler: Ceadda", brush.inspectorLeader.text);
        host.Do("call NationPainter.editLeaderButton", "set EditLeaderInput Wulfhere", "call GameMenu.BeginTyping", "call GameMenu.BeginLeadering", "key Return");
        Assert.Equal("Wulfhere", tiles.leaderNames[1]);
        host.Do("call NationPainter.editLeaderButton", "set EditLeaderInput Oslac", "call NationPainter.ConfirmLeaderChange");
        Assert.Equal("Oslac", tiles.leaderNames[1]);
        Assert.False(brush.editLeaderInput.gameObject.activeSelf);
    }

    [Fact]
    public void ClickingUnclaimedLandClosesTheNameEditor()
    {
        GameHost host = Wessex();
        // A turn is played with the Deck card, as in the save test, before a second nation,
        // Mercia, with index 2, is founded at (5, 30).
        host.Deck(StringTable.y());
        host.Do("click 1 5 5", "key Space");
        host.Found("Mercia", 5, 30, 0.6f);
        var brush = host.Get<NationPainter>();
        // Opening the editor on Wessex and then clicking unclaimed land must close it. Otherwise
        // the next button press would commit the open editor instead of opening a new one for
        // Mercia.
        host.Do("click 0 5 5", "call NationPainter.editNationNameButton", "click 0 60 5", "click 0 5 30", "call NationPainter.editNationNameButton");
        Assert.Equal("Mercia", host.Get<MapController>().kingdomNames[2]);
        Assert.True(brush.editNameInput.gameObject.activeSelf);
        Assert.Equal("Mercia", brush.editNameInput.text);
    }

    [Fact]
    public void ColourEditorRecoloursTheNation()
    {
        GameHost host = Wessex();
        var brush = host.Get<NationPainter>();
        var tiles = host.Get<MapController>();
        host.Do("click 0 5 5", "call NationPainter.editColorButton");
        Assert.True(brush.colorEditor.activeSelf);
        // Traced: pointing at (50, 50) on the SV image gives saturation 0.5 and value 0.5 at hue
        // 0.6, and dragging to (70, 80) gives 0.7 and 0.8.
        host.Do("set HueSlider 0.6", "call colorPicker.UpdateSVImage", "point SVImage 50 50");
        Color picked = Color.HSVToRGB(0.6f, 0.5f, 0.5f);
        Assert.Equal(picked, host.Get<colorPicker>().currColor);
        host.Do("drag SVImage 50 50 70 80");
        Assert.Equal(Color.HSVToRGB(0.6f, 0.7f, 0.8f), host.Get<colorPicker>().currColor);
        host.Do("drag SVImage 70 80 50 50");
        Assert.Equal(picked, host.Get<colorPicker>().currColor);
        // Closing the colour editor applies the picked colour to the nation's entry, to every one
        // of its tiles, and to the inspector swatches, which keep an alpha of 0.8.
        host.Do("call NationPainter.editColorButton");
        Assert.False(brush.colorEditor.activeSelf);
        Assert.Equal(picked, tiles.kingdomColors[1]);
        Assert.All(brush.inspectorColor, i => Assert.Equal(new Color(picked.r, picked.g, picked.b, 0.8f), i.color));
        Assert.All(tiles.tileDataDict.Where(t => t.Value.kingdomIndex == 1), t => Assert.Equal(picked, tiles.tilemap.GetColor(t.Key)));
    }

    [Fact]
    public void MapModesRecolourTheTilesAndSayTheMode()
    {
        GameHost host = Wessex();
        var tiles = host.Get<MapController>();
        Vector3Int owned = tiles.tileDataDict.First(t => t.Value.kingdomIndex == 1).Key;
        // Three land tiles at x 90, expected to read terrain 0, 1 and 2, shown white, gray and in
        // the mountain object's sprite colour.
        Vector3Int[] lands = { new Vector3Int(90, 2, 0), new Vector3Int(90, 25, 0), new Vector3Int(90, 45, 0) };
        Color mountain = tiles.mountColor.GetComponent<SpriteRenderer>().color;
        // The origin colour is set to magenta so that origin mode shows a colour different from
        // the kingdom's.
        tiles.originColors[1] = new Color(1, 0, 1);
        var modes = new (string method, string text, Color ownedColor)[]
        {
            ("politicalMode", "POLITICAL", tiles.kingdomColors[1]), ("ShowKingdomMode", "BOTH", tiles.kingdomColors[1]),
            ("RefreshPoliticalView", StringTable.bmj(), tiles.kingdomColors[1]), ("RefreshPoliticalColors", StringTable.bmp(), tiles.kingdomColors[1]),
            ("originMode", "ORIGIN", tiles.originColors[1]), ("ShowOriginMode", StringTable.bmi(), tiles.originColors[1]),
            ("fortMode", "FORT", Color.cyan), ("ShowProtectedTiles", StringTable.bmk(), Color.cyan),
            ("ShowProtectedTilesView", "ALL PROTECTION", Color.cyan), ("ShowProtectedTilesMap", StringTable.bmr(), Color.cyan)
        };
        foreach (var mode in modes)
        {
            // Each round first shows an unprotected owned tile as gray in fort mode. It then marks
            // the tile protected, so the mode under test starts from a known tilemap colour.
            tiles.tileDataDict[owned].isProtected = false;
            host.Do("call MapController.fortMode");
            Assert.Equal(Color.gray, tiles.tilemap.GetColor(owned));
            tiles.tileDataDict[owned].isProtected = true;
            host.Do("call MapController." + mode.method);
            Assert.Equal(mode.text, tiles.modeText.text);
            Assert.Equal(mode.ownedColor, tiles.tilemap.GetColor(owned));
            // Only the non-fort modes must also leave the land tiles in their terrain colours.
            if (mode.ownedColor != Color.cyan) Assert.Equal(new[] { Color.white, Color.gray, mountain }, lands.Select(tiles.tilemap.GetColor));
        }
        foreach (var read in new[] { ("ReadTerrainFromTiles", "TERRIAN"), ("Start", "POLITICAL") })
        {
            host.Do("call MapController.politicalMode");
            // Terrain indices are wiped and one land tile is painted black. Each read method must
            // then rebuild indices 0, 1 and 2 from the tile colours and restore the mountain
            // colour, and Start then shows the political mode text.
            foreach (TileData tile in tiles.tileDataDict.Values) tile.terrainIndex = -1;
            tiles.tilemap.SetColor(lands[2], Color.black);
            host.Do("call MapController." + read.Item1);
            Assert.Equal(read.Item2, tiles.modeText.text);
            Assert.Equal(new[] { 0, 1, 2 }, lands.Select(p => tiles.tileDataDict[p].terrainIndex));
            Assert.Equal(mountain, tiles.tilemap.GetColor(lands[2]));
        }
    }

    [Fact]
    public void FortsProtectTheirKingdomAroundThem()
    {
        GameHost host = Wessex();
        var tiles = host.Get<MapController>();
        TileData At(int x, int y) => tiles.tileDataDict[new Vector3Int(x, y, 0)];
        // Three setters each assign a tile to kingdom 1 and paint it that kingdom's colour.
        host.Do("call MapController.SetTileKingdom 31,5 1 1 1", "call MapController.SetTileKingdomAt 2,20 1 1 1", "call MapController.AssignTileKingdom 10,5 1 1 1");
        Assert.True(At(31, 5).kingdomIndex == 1 && At(2, 20).kingdomIndex == 1 && At(10, 5).kingdomIndex == 1);
        Assert.Equal(tiles.kingdomColors[1], tiles.tilemap.GetColor(new Vector3Int(31, 5, 0)));
        foreach (string set in new[] { "SetTileKingdom", "SetTileKingdomAt", "AssignTileKingdom" })
        {
            // Column 40 is rejected by each setter with its own message, and the tile stays
            // unclaimed, at index 0.
            string output = host.Do($"call MapController.{set} 40,5 2 0 0");
            Assert.Contains(set == "SetTileKingdom" ? StringTable.bml() : set == "SetTileKingdomAt" ? StringTable.bmm() : "out of range", output);
            Assert.Equal(0, At(40, 5).kingdomIndex);
        }
        int count = tiles.tileDataDict.Values.Count(t => t.kingdomIndex == 1);
        foreach (string counter in new[] { "CountKingdomTiles", "CountTilesOfKingdom", "CountKingdomCells", "CountKingdomArea" })
        {
            Assert.Contains("= " + count, host.Do($"call MapController.{counter} 1"));
        }

        tiles.fortLocations.Add(new Vector3Int(10, 5, 0));
        // Protection is refreshed either by one frame, which needs the component enabled, or by
        // four direct methods that each run with it disabled.
        foreach (string refresh in new[] { "frames 1", "call MapController.UpdateFortProtection", "call MapController.RefreshFortShield", "call MapController.RefreshFortProtection", "call MapController.RefreshFortGuard" })
        {
            // Every round resets protection to "not kingdom 1". The refresh must then protect the
            // kingdom tiles at (10, 5) and (2, 20), leave (31, 5) and (10, 20) unprotected, and
            // leave the unclaimed (40, 5) protected.
            foreach (TileData tile in tiles.tileDataDict.Values) tile.isProtected = tile.kingdomIndex != 1;
            tiles.enabled = refresh == "frames 1";
            host.Do(refresh);
            Assert.True(At(10, 5).isProtected && At(2, 20).isProtected);
            Assert.False(At(31, 5).isProtected || At(10, 20).isProtected);
            Assert.True(At(40, 5).isProtected);
        }

        foreach (var wide in new[] { ("ProtectWideRadius", 84), ("ProtectNearbyRadius", 19) })
        {
            // Tiles at the reach and one past it are claimed for kingdom 1. The tile exactly that
            // far along row 6 from (0, 6) must become protected and the next must not, so the
            // reach is inclusive: 84 and 19 are inside, 85 and 20 are outside.
            host.Do($"call MapController.SetTileKingdom {wide.Item2 + 1},6 1 1 1", $"call MapController.SetTileKingdom {wide.Item2},6 1 1 1");
            foreach (TileData tile in tiles.tileDataDict.Values) tile.isProtected = tile.kingdomIndex != 1;
            host.Do($"call MapController.{wide.Item1} 0,6 1");
            Assert.True(At(wide.Item2, 6).isProtected);
            Assert.False(At(wide.Item2 + 1, 6).isProtected || At(wide.Item2 - 1, 7).isProtected);
        }
        foreach (string protect in new[] { "ProtectTilesInRadius", "ProtectKingdomInRadius", "ProtectOwnedInRadius" })
        {
            foreach (TileData tile in tiles.tileDataDict.Values) tile.isProtected = tile.kingdomIndex == 0;
            // With a radius of 20 around (10, 5), (2, 20) at about 17 and (10, 20) at 15 are
            // inside. (31, 5) at 21 is outside.
            host.Do($"call MapController.{protect} 10,5 20 1");
            Assert.True(At(10, 5).isProtected && At(2, 20).isProtected && At(10, 20).isProtected);
            Assert.False(At(31, 5).isProtected);
        }
    }

    [Fact]
    public void BrushSizeFollowsButtonsAndNumberKeys()
    {
        GameHost host = Play.Map();
        var brush = host.Get<NationPainter>();
        foreach (var size in new[] { ("mediumBrush", "Alpha2", 5f, 15f), ("bigBrush", "Alpha3", 10f, 25f), ("smallBrush", "Alpha1", 1f, 5f) })
        {
            foreach (string pick in new[] { "call NationPainter." + size.Item1, "key " + size.Item2 })
            {
                // The size is zeroed before each pick, so each button or key must set the size
                // itself. Sizes 1, 5 and 10 go with scales 5, 15 and 25.
                brush.brushSize = 0;
                host.Do(pick);
                Assert.Equal(size.Item3, brush.brushSize);
                Assert.Equal(size.Item4, brush.transform.localScale.x);
            }
        }
    }

    [Fact]
    public void NameTagToggles()
    {
        GameHost host = Play.Map();
        GameObject tag = host.Get<NameTagToggle>().nameTag;
        // The tag starts shown, so the first call hides it and the second shows it again.
        host.Do("call NameTagToggle.ShowName");
        Assert.False(tag.activeSelf);
        host.Do("call NameTagToggle.ShowName");
        Assert.True(tag.activeSelf);
    }

    [Fact]
    public void PixelGridColoursOnePixelInsideTheGrid()
    {
        GameHost host = Play.Map();
        var grid = host.Get<PixelGrid>().GetComponent<SpriteRenderer>();
        string[] paints = { "SetPixelAt", "PaintPixel", "DrawPixel", "ApplyPixel" };
        for (int i = 0; i < paints.Length; i++)
        {
            // Each paint method colours pixel (i, 3) red and leaves (i, 4) white.
            host.Do($"call PixelGrid.{paints[i]} {i} 3 #FF0000");
            Assert.Equal(new Color(1, 0, 0), grid.sprite.texture.GetPixel(i, 3));
            Assert.Equal(Color.white, grid.sprite.texture.GetPixel(i, 4));
            Sprite sprite = grid.sprite;
            // Coordinates 10 and -1 are outside the grid. These calls must leave the same sprite
            // in place.
            host.Do($"call PixelGrid.{paints[i]} 10 3 #00FF00", $"call PixelGrid.{paints[i]} -1 3 #00FF00", $"call PixelGrid.{paints[i]} 3 10 #00FF00");
            Assert.Same(sprite, grid.sprite);
        }
    }

    [Fact]
    public void LeaderNamesComponentHoldsItsTwelveNames()
    {
        GameHost host = Play.Map();
        // Twelve StringTable texts, which must match the component's list in exactly this order.
        string[] names = { StringTable.cy(), StringTable.cg(), StringTable.ch(), StringTable.ck(), StringTable.ci(), StringTable.cu(), StringTable.cm(), StringTable.ey(), StringTable.cj(), StringTable.bkj(), StringTable.bkk(), StringTable.sz() };
        Assert.Equal(names, host.Get<leaderNames>().leaderName);
    }
}
