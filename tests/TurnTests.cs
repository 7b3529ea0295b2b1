/*
 * Drives scripted games through GameHost to check how each card and menu changes the map, the deck
 * and the painter's power, by asserting on the controllers' state afterwards. Play.Start and
 * Play.Map give a fresh host per test, Found creates a nation, Deck fixes which card is drawn
 * next, and Do sends clicks, drags, keys, slider values, handler calls or frame steps in order.
 * Kingdom index 1 is the first nation founded and index 2 the second; tiles still at index 0 are
 * unowned.
 */
using System.Linq;
using App.Text;
using UnityEngine;
using Xunit;

public class TurnTests
{
    /// <summary>
    /// Counts map tiles whose kingdom index equals the given value; tests compare counts before and
    /// after a play to see conquest or merging.
    /// </summary>
    static int Tiles(GameHost host, int kingdom) => host.Get<MapController>().CountTilesOfKingdom(kingdom);

    [Fact]
    public void WeightSlidersFillTheDeckAndCloseTheOverlay()
    {
        GameHost host = Play.Start();
        host.Do("call MainMenuController.loadBrit");
        string[] sliders = { "LargeExpandSlider", "MediumExpandSlider", "SmallExpandSlider", "SplitSlider", "SmallSplitSlider", "UnionSlider", "NewNationSlider", "NewLeaderSlider", "BuildCastleSlider" };
        string[] handlers = { "largeExpandSlider", "mediumExpandSlider", "smallExpandSlider", "splitSlider", "smallSplitSlider", "unionSlider", "newNationSlider", "newLeaderSlider", "buildCastleSlider" };
        for (int i = 0; i < sliders.Length; i++)
        {
            // Slider i gets i + 10, so the nine weights become 10 through 18, which is what the
            // Range(10, 9) check below expects.
            host.Do($"set {sliders[i]} {i + 10}", "call CardWeightMenu." + handlers[i]);
        }
        host.Do("set DrawSlider 77", "call CardWeightMenu.drawingSlider", "call CardWeightMenu.confirmWeights");

        string[] names = { StringTable.s(), StringTable.t(), StringTable.u(), StringTable.v(), StringTable.w(), StringTable.x(), StringTable.y(), StringTable.z(), StringTable.ba() };
        var deck = host.Get<NationManager>().allCards;
        // The deck must keep the same card order that the sliders map to.
        Assert.Equal(names, deck.Select(c => c.cardName));
        Assert.Equal(Enumerable.Range(10, 9).Select(w => (float)w), deck.Select(c => c.weight));
        // The draw slider value ends up as both the maximum and the normal power of the painter.
        Assert.Equal(77f, host.Get<NationPainter>().maxPower);
        Assert.Equal(77f, host.Get<NationPainter>().normalPower);
        Assert.False(host.Get<GameMenu>().exitObject.activeSelf);

        // Reopening the weights menu from the Escape menu and zeroing only the first slider must
        // change that card's weight alone, without reordering the deck.
        host.Do("key Escape", "call GameMenu.Weights", "set LargeExpandSlider 0", "call CardWeightMenu.largeExpandSlider", "call CardWeightMenu.confirmWeights");
        Assert.Equal(names, deck.Select(c => c.cardName));
        Assert.Equal(0f, deck[0].weight);
    }

    [Fact]
    public void EnterFoundsTheTypedNationAndConquers()
    {
        GameHost host = Play.Map();
        var tiles = host.Get<MapController>();
        var card = host.Get<NationManager>();
        // Found returns the host's output text, which must show the conquer coroutine running once
        // the nation is placed.
        string output = host.Found("Wessex", 5, 5, 0.3f);
        Assert.Equal("Wessex", tiles.kingdomNames[1]);
        Assert.Equal("Wessex", tiles.originNames[1]);
        Assert.Equal(host.Get<colorPicker>().currColor, tiles.kingdomColors[1]);
        Assert.NotEqual(Color.black, tiles.kingdomColors[1]);
        // The nation's leader name and traits must come from the lists held by NationManager.
        Assert.Contains(tiles.leaderNames[1], card.leaderName);
        Assert.Contains(tiles.leaderTraits[1], card.leaderTrait);
        Assert.Contains(tiles.terrainTraits[1], card.terrainTrait);
        Assert.False(card.NewNationInput.activeSelf);
        Assert.Contains("Coroutine 4 (conquer) is running", output);
        Assert.InRange(Tiles(host, 1), 5, 20);
        Assert.True(card.nextTurn);
    }

    [Fact]
    public void ExpandCardsAddTheirShareOfPowerAndConquer()
    {
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        var brush = host.Get<NationPainter>();
        var card = host.Get<NationManager>();
        // Each expand card's share scales the base 40 power: large 1, medium 0.5, small 0.25.
        var expands = new (string card, string text, float share)[] { (StringTable.s(), StringTable.bgy(), 1), (StringTable.t(), StringTable.bgz(), 0.5f), (StringTable.u(), StringTable.bha(), 0.25f) };
        foreach (var expand in expands)
        {
            host.Deck(expand.card);
            int owned = Tiles(host, 1);
            int turn = card.turnCount;
            // The click-then-Space pair is the sequence every card test uses to play the fixed
            // card on the nation at 5,5.
            host.Do("click 1 5 5", "key Space");
            Assert.Equal(turn + 1, card.turnCount);
            Assert.Equal(expand.text, card.cardText.text);
            // Expected power is 40 times the share plus owned tiles divided by 5 in integer
            // division; with 12 owned and share 0.5 that is 20 + 2 = 22.
            Assert.Equal(40 * expand.share + owned / 5, brush.colorPower, 3);
            // A single drag along row 6 spends the power and must take at least one more tile.
            host.Do("drag 0 5 6 40 6");
            Assert.True(Tiles(host, 1) > owned);
            Assert.True(card.nextTurn);
        }
    }

    [Fact]
    public void NewNationCardOpensTheNameInput()
    {
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        host.Deck(StringTable.y());
        host.Do("click 1 5 5", "key Space");
        var card = host.Get<NationManager>();
        Assert.Equal(StringTable.bhb(), card.cardText.text);
        Assert.True(card.NewNationInput.activeSelf);
        // Playing the new-nation card opens the name input, and the typed nation becomes kingdom
        // 2.
        host.Found("Mercia", 5, 30, 0.5f);
        Assert.Equal("Mercia", host.Get<MapController>().kingdomNames[2]);
        Assert.True(Tiles(host, 2) > 0);
    }

    [Fact]
    public void SplitCardsPaintTheNewNationOutOfTheSplitOne()
    {
        // Each case lists the card, its expected text and the divisor: the new nation should
        // receive half or a quarter of the split nation's tiles.
        foreach (var split in new[] { (StringTable.v(), StringTable.bhc(), 2), (StringTable.w(), StringTable.bhd(), 4) })
        {
            GameHost host = Play.Map(400);
            host.Found("Wessex", 5, 5);
            host.Do("drag 0 5 6 40 6", "drag 0 5 7 40 7");
            int owned = Tiles(host, 1);
            // Records Wessex's tiles before the split so the new nation's tiles can be checked
            // against them.
            var before = host.Get<MapController>().tileDataDict.Where(t => t.Value.kingdomIndex == 1).Select(t => t.Key).ToList();
            host.Deck(split.Item1);
            host.Do("click 1 5 5", "key Space");
            Assert.Equal(split.Item2, host.Get<NationManager>().cardText.text);
            Assert.Equal(1, host.Get<NationPainter>().splitNation);
            host.Found("Hwicce", 0, 6, 0.5f);
            host.Do("drag 0 0 5 40 5", "drag 0 0 7 40 7");
            var taken = host.Get<MapController>().tileDataDict.Where(t => t.Value.kingdomIndex == 2).Select(t => t.Key).ToList();
            // With 30 owned tiles the new nation takes 15 for the halving card and 7 for the
            // quartering card.
            Assert.Equal(owned / split.Item3, taken.Count);
            Assert.All(taken, t => Assert.Contains(t, before));
            Assert.True(host.Get<NationManager>().nextTurn);
        }
    }

    [Fact]
    public void UnionJoinsThePickedNationIntoTheSelectedOne()
    {
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        host.Deck(StringTable.x());
        host.Do("click 1 5 5", "key Space");
        // With only one nation on the map, the union card shows the first expand card's text and
        // grants 40 power.
        Assert.Equal(StringTable.bgy(), host.Get<NationManager>().cardText.text);
        Assert.Equal(40, host.Get<NationPainter>().colorPower, 3);
        host.Do("drag 0 5 6 40 6");

        host.Deck(StringTable.y());
        host.Do("click 1 5 5", "key Space");
        host.Found("Mercia", 5, 30, 0.5f);
        int total = Tiles(host, 1) + Tiles(host, 2);
        host.Deck(StringTable.x());
        host.Do("click 1 5 5", "key Space");
        Assert.True(host.Get<NationManager>().isUniting);
        Assert.True(host.Get<NationPainter>().uniteButton.activeSelf);
        // A right click then a left click on Mercia marks it for union while Wessex stays the
        // selected nation.
        host.Do("click 1 5 30", "click 0 5 30");
        Assert.Equal(1, host.Get<NationPainter>().selectedNation);
        host.Do("call NationPainter.uniteNations");
        // After uniting, Wessex holds every tile the two nations had and Mercia holds none.
        Assert.Equal(total, Tiles(host, 1));
        Assert.Equal(0, Tiles(host, 2));
        Assert.False(host.Get<NationManager>().isUniting);
        host.NextDrawOnlyConquers();
    }

    [Fact]
    public void NewLeaderCardReplacesThePickedLeader()
    {
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        var tiles = host.Get<MapController>();
        var card = host.Get<NationManager>();
        // Overwriting all three entries with one fixed string first means the Contains checks
        // below pass only on values from the manager's lists.
        tiles.leaderNames[1] = tiles.leaderTraits[1] = tiles.terrainTraits[1] = "Nobody";
        host.Deck(StringTable.z());
        host.Do("click 1 5 5", "key Space");
        Assert.Equal(StringTable.bhf(), card.cardText.text);
        Assert.Contains(tiles.leaderNames[1], card.leaderName);
        Assert.Contains(tiles.leaderTraits[1], card.leaderTrait);
        Assert.Contains(tiles.terrainTraits[1], card.terrainTrait);
        // One frame after the new leader is applied, the card text switches to another entry.
        host.Do("frames 1");
        Assert.Equal(StringTable.bgn(), card.cardText.text);
        host.NextDrawOnlyConquers();
    }

    [Fact]
    public void BuildCastlePlacesANamedFortThatProtects()
    {
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        var tiles = host.Get<MapController>();
        var card = host.Get<NationManager>();
        // Each of the three loops submits the fort name through a different MapController handler;
        // all must apply the name and close the input.
        string[] namings = { "NameCity", "SubmitCityName", "FinishCityNaming" };
        for (int i = 0; i < namings.Length; i++)
        {
            host.Deck(StringTable.ba());
            host.Do("click 1 5 5", "key Space");
            Assert.Equal(StringTable.bhg(), card.cardText.text);
            // Forts are placed at successive x positions, so fort i sits at 5 + i, 5 and the
            // marker count grows by one per loop.
            host.Do($"click 0 {5 + i} 5");
            Assert.Equal(new Vector3Int(5 + i, 5, 0), tiles.fortLocations[i]);
            Assert.True(tiles.nameCity.activeSelf);
            Assert.False(tiles.esc.enabled);
            Assert.Equal(i + 1, tiles.markers.transform.Cast<Transform>().Count());
            // While a fort awaits its name, every Wessex tile is protected and Escape is disabled.
            Assert.All(tiles.tileDataDict.Values.Where(t => t.kingdomIndex == 1), t => Assert.True(t.isProtected));
            host.Do("set CityNameInput Fort" + i, "call MapController." + namings[i]);
            Assert.Equal("Fort" + i, tiles.forts[i].name);
            Assert.Equal("Fort" + i, tiles.markers.transform.Cast<Transform>().Last().GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
            Assert.False(tiles.nameCity.activeSelf);
            Assert.True(tiles.esc.enabled && card.nextTurn && card.isBuilt);
        }
        host.Deck(StringTable.y());
        host.Do("click 1 5 5", "key Space");
        host.Found("Mercia", 5, 20, 0.5f);
        host.Deck(StringTable.ba());
        host.Do("click 1 5 20", "key Space", "click 0 6 20", "set CityNameInput Tamworth", "call MapController.NameCity", "frames 1");
        // Mercia's fort must protect its tiles too, so every owned tile of both nations is
        // protected.
        Assert.All(tiles.tileDataDict.Values.Where(t => t.kingdomIndex > 0), t => Assert.True(t.isProtected));
        host.NextDrawOnlyConquers();
        // Three Wessex forts plus one Mercia fort give four locations.
        Assert.Equal(4, tiles.fortLocations.Count);
    }

    [Fact]
    public void ConquestTakesTilesWithinTheBrushUntilPowerRunsOut()
    {
        GameHost host = Play.Map(1000);
        host.Found("Wessex", 5, 5);
        // With the medium brush a click at 20,20 takes tiles two steps away along an axis but not
        // the diagonal 22,22.
        host.Do("call NationPainter.mediumBrush", "click 0 20 20");
        var data = host.Get<MapController>().tileDataDict;
        Assert.Equal(1, data[new Vector3Int(22, 20, 0)].kingdomIndex);
        Assert.Equal(1, data[new Vector3Int(20, 18, 0)].kingdomIndex);
        Assert.Equal(0, data[new Vector3Int(22, 22, 0)].kingdomIndex);
        Assert.False(host.Get<NationManager>().nextTurn);
        // Five full-width drags spend the remaining power, which ends the conquest and clears the
        // selection.
        string output = host.Do("drag 0 0 25 99 25", "drag 0 0 30 99 30", "drag 0 0 35 99 35", "drag 0 0 40 99 40", "drag 0 0 45 99 45");
        Assert.True(host.Get<NationManager>().nextTurn);
        Assert.Equal(0, host.Get<NationPainter>().selectedNation);
        // The last line of output, cut before any " (x" suffix, must report the pick coroutine as
        // the one running.
        Assert.EndsWith("Coroutine 2 (pick) is running", output.Trim().Split('\n').Last().Split(" (x")[0]);
    }

    [Fact]
    public void PickWeightedCardSkipsWeightlessCards()
    {
        GameHost host = Play.Map();
        var card = host.Get<NationManager>();
        // Two cards get weight 0 and the rest weight 1; across 500 draws neither zero-weight card
        // may come up.
        card.allCards.ForEach(c => c.weight = c.cardName == StringTable.v() || c.cardName == StringTable.ba() ? 0 : 1);
        for (int i = 0; i < 500; i++)
        {
            Card drawn = card.PickWeightedCard();
            Assert.NotEqual(StringTable.v(), drawn.cardName);
            Assert.NotEqual(StringTable.ba(), drawn.cardName);
        }
        // After Deck forces a card, every draw returns that card.
        host.Deck(StringTable.ba());
        Assert.All(Enumerable.Range(0, 50), _ => Assert.Equal(StringTable.ba(), card.PickWeightedCard().cardName));
    }

    [Fact]
    public void ConquestCostFollowsOriginTraitsTerrainAndProtection()
    {
        GameHost host = Play.Map();
        host.Found("Wessex", 5, 5);
        var tiles = host.Get<MapController>();
        var brush = host.Get<NationPainter>();
        var card = host.Get<NationManager>();
        // Sets one tile's owner, origin, terrain and protection, gives the painter 100 power, runs
        // the trait paint routine for a single click on that tile and returns the power spent.
        float Cost(int owner, int origin, int terrain, bool guarded, string trait, string terrainTrait)
        {
            var cell = new Vector3Int(60, 10, 0);
            TileData tile = tiles.tileDataDict[cell];
            tile.kingdomIndex = owner;
            tile.originIndex = origin;
            tile.terrainIndex = terrain;
            tile.isProtected = guarded;
            tiles.leaderTraits[1] = trait;
            tiles.terrainTraits[1] = terrainTrait;
            brush.selectedNation = 1;
            brush.selectedOrigin = 1;
            brush.colorPower = 100;
            card.nextTurn = false;
            brush.currCoroutine = brush.StartCoroutine(brush.TraitPaintRoutine());
            host.Do("click 0 60 10");
            brush.StopCoroutine(brush.currCoroutine);
            return 100 - brush.colorPower;
        }
        string[] lt = StringTable.leaderTraits, tt = StringTable.terrainTraits;
        // Per leader trait, the extra cost over the base 1 for an unowned tile and for a tile
        // owned by another nation.
        float[] unowned = { 0, 2, 1, 1, 1 }, owned = { 3, 3, 1, 4, 3 };
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(unowned[i] + 1, Cost(0, 1, 0, false, lt[i], tt[0]));
            Assert.Equal(owned[i] + 1, Cost(2, 1, 0, false, lt[i], tt[0]));
        }
        // Rows are the tile's terrain and columns the terrain trait: a matching pair costs 1, and
        // cost rises by 1 for each step between them.
        float[,] terrain = { { 1, 2, 3 }, { 2, 1, 2 }, { 3, 2, 1 } };
        for (int land = 0; land < 3; land++)
        {
            for (int j = 0; j < 3; j++) Assert.Equal(terrain[land, j], Cost(0, 1, land, false, lt[0], tt[j]));
        }
        // A tile whose origin differs from the selected origin costs 3 rather than 1.
        Assert.Equal(3, Cost(0, 0, 0, false, lt[0], tt[0]));
        // Protection triples the cost of another nation's tile, from 4 to 12, but leaves an
        // unowned tile at 1.
        Assert.Equal(12, Cost(2, 1, 0, true, lt[0], tt[0]));
        Assert.Equal(1, Cost(0, 1, 0, true, lt[0], tt[0]));
    }

    [Fact]
    public void PowerBarRaisesItsMaximumAndResetsWhenEmpty()
    {
        GameHost host = Play.Map();
        var brush = host.Get<NationPainter>();
        // Raising power above the maximum lifts the maximum to match after one frame.
        brush.colorPower = 90;
        host.Do("frames 1");
        Assert.Equal(90, brush.maxPower);
        // Negative power is set back to 0 and the maximum returns to 40.
        brush.colorPower = -3;
        host.Do("frames 1");
        Assert.Equal(0, brush.colorPower);
        Assert.Equal(40, brush.maxPower);
    }
}
