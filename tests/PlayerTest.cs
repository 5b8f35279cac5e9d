using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player on a fresh save folder; a test fails on any error the game threw.</summary>
public abstract class PlayerTest : IDisposable
{
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "games-test-" + Guid.NewGuid());

    protected PlayerTest()
    {
        Player.Boot(folder);
    }

    /// <summary>Quits and starts the player again on the same save folder.</summary>
    protected void Restart() { Player.Boot(folder); }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Player.Do(line);
    }

    protected static T Find<T>(string path) { return Player.Object(path).GetComponent<T>(); }

    protected static bool Printed(string text) { return Engine.output.Any(line => line.Contains(text)); }

    public void Dispose()
    {
        var errors = Engine.errors.ToList();
        Engine.Reset();
        Directory.Delete(folder, true);
        Assert.Empty(errors);
    }
}
