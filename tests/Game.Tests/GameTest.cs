using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world, with saves going to a config folder of its own.
public abstract class GameTest : IDisposable
{
    protected readonly string ConfigHome = Path.Combine(Path.GetTempPath(), "elly-tests-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Directory.CreateDirectory(ConfigHome);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigHome);
        EngineDriver.Reset();
    }

    public void Dispose()
    {
        EngineDriver.Reset();
        Directory.Delete(ConfigHome, true);
    }

    protected static string SavePath(string profile)
    {
        return SaveGameManager.GetSaveDirectory() + profile + ".sav";
    }

    protected static GameObject Find(string path)
    {
        return EngineDriver.FindAnywhere(path);
    }
}
