using System;
using System.IO;
using App.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as a player does, through the example host, in a fresh save folder.
static class Play
{
    public static GameHost Start()
    {
        string saves = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        UnityEngine.Random.InitState(7);
        return new GameHost(saves);
    }

    // A game on the Britain map with the weights confirmed at their defaults.
    public static GameHost Map()
    {
        GameHost host = Start();
        host.Run("call MainMenuController.loadBrit");
        host.Run("call CardWeightMenu.confirmWeights");
        return host;
    }

    public static string Do(this GameHost host, params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output += host.Run(line);
        Assert.Empty(Engine.Exceptions);
        return output;
    }
}
