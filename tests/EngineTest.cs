using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty engine: no scene, no saved data, signed out, no package
/// installed, a new GameData, and the console kept in output.
/// </summary>
public class EngineTest : IDisposable
{
    protected StringWriter output = new StringWriter();
    TextWriter console = Console.Out;

    public EngineTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        typeof(SingletonClass<GameData>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Social.localUser = new LocalUser();
        Social.scores.Clear();
        AndroidJavaObject.installedPackages.Clear();
        Application.openedURL = null;
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected static T Find<T>(string name) where T : class
    {
        return GameObject.Find(name).GetComponent<T>();
    }
}
