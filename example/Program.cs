// Starts the game at its main menu on the engine stand-in and reads one command a line (see README).
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        var host = new GameHost(args.Length > 0 ? args[0] : "saves");
        Console.Write(host.Output);
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.Write(host.Run(line));
        }
    }
}
