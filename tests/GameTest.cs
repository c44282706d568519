using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state (objects, PlayerPrefs, Time), so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: the host started once (server stand-in, scenes, assets) on a fresh data folder;
/// before each test the engine is reset and PlayerPrefs, the server's records and the time scale cleared.
/// </summary>
public abstract class GameTest
{
    static GameTest()
    {
        string data = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(data);
        Application.persistentDataPath = data;
        Host.Program.Start();
    }

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        StubServer.ClearRequests();
        StubServer.SettingsFile = null;
        UnityEngine.Random.InitState(1);
    }

    /// <summary>Loads a scene as the engine does and runs its first frame.</summary>
    protected static void Scene(string name)
    {
        Application.LoadLevel(name);
        Engine.Frame();
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }
}
