using System;
using System.IO;
using App.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a player does, through the example host, in a fresh save folder.
static class Play
{
    static readonly string SaveRoot = Path.Combine(Path.GetTempPath(), "game-tests");

    static Play()
    {
        if (Directory.Exists(SaveRoot)) Directory.Delete(SaveRoot, true);
    }

    public static GameHost Start(string saves = null)
    {
        saves ??= Path.Combine(SaveRoot, Guid.NewGuid().ToString("N"));
        UnityEngine.Random.InitState(7);
        return new GameHost(saves);
    }

    // A game on the Britain map with the weights confirmed at their defaults but the draw strength.
    public static GameHost Map(int power = 40)
    {
        GameHost host = Start();
        host.Do("call MainMenuController.loadBrit", "set DrawSlider " + power, "call CardWeightMenu.drawingSlider", "call CardWeightMenu.confirmWeights");
        return host;
    }

    // Names the nation in the new nation input, picks its colour, confirms it with Enter and paints it
    // along row y from x.
    public static string Found(this GameHost host, string name, int x, int y, float hue = 0)
    {
        return host.Do("set InputName " + name, "set HueSlider " + hue, "call colorPicker.UpdateSVImage", "point SVImage 90 90",
            "call GameMenu.stopMove", "call GameMenu.startCreate", "key Return", $"drag 0 {x} {y} {x + 30} {y}");
    }

    // Leaves only that card in the deck with a weight.
    public static void Deck(this GameHost host, string card)
    {
        host.Get<NationManager>().allCards.ForEach(c => c.weight = c.cardName == card ? 1 : 0);
    }

    // The next draw, a large expand for the nation at (5, 5), stops the routine that the last card left
    // running: clicking the nation's own land then only conquers.
    public static void NextDrawOnlyConquers(this GameHost host)
    {
        host.Deck(StringTable.s());
        host.Do("click 1 5 5");
        string turn = host.Do("key Space", "click 0 6 5");
        Assert.DoesNotContain("(pick)", turn);
        Assert.DoesNotContain("created fort", turn);
    }

    public static string Do(this GameHost host, params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output += host.Run(line);
        Assert.DoesNotContain("? ", output);
        Assert.Empty(Engine.Exceptions);
        return output;
    }
}
