using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's statics outlive a scene, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the start, as a player would, and reads what it prints.
/// </summary>
static class Player
{
    static StringWriter printed;

    public static string[] Lines => printed.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// Starts the game on the menu and presses the buttons named.
    /// </summary>
    public static void Start(params string[] buttons)
    {
        printed = new StringWriter();
        Console.SetOut(printed);
        Game.Start();
        foreach (var button in buttons)
            Game.Act("click " + button);
    }

    public static void Act(params string[] actions)
    {
        foreach (var action in actions)
            Game.Act(action);
    }

    /// <summary>
    /// Drops a shown piece on its own shown slot, waiting while none is shown, until the level is
    /// back on the menu or the given number of drops is made; a piece dropped twice fails.
    /// </summary>
    public static HashSet<int> Drop(int drops = int.MaxValue)
    {
        var done = new HashSet<int>();
        for (int waits = 0; done.Count < drops && !(Game.Manager is LevelScene); waits++)
        {
            Assert.True(waits < 2000, "the level stalled after " + done.Count + " drops");
            int piece = Array.FindIndex(Game.Pieces, p => p.activeSelf && Game.Slots[Array.IndexOf(Game.Pieces, p)].activeSelf);
            if (piece < 0)
            {
                Act("wait 10");
                continue;
            }
            Assert.True(done.Add(piece + 1), "piece " + (piece + 1) + " was offered twice");
            Act($"drag {piece + 1} {piece + 1}");
        }
        return done;
    }

    /// <summary>
    /// The lines appear in this order among what was printed.
    /// </summary>
    public static void Printed(params string[] lines)
    {
        int at = 0;
        foreach (var line in lines)
        {
            at = Array.IndexOf(Lines, line, at);
            Assert.True(at++ >= 0, "missing, or out of order: " + line);
        }
    }

    public static int Count(string line) => Lines.Count(l => l == line);
}
