using System;
using System.IO;
using System.Reflection;
using Example;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Starts the game as the console host does, with a fresh data folder, and plays commands.</summary>
public static class Play
{
    public static string DataPath { get; private set; }

    public static Player Player => GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

    public static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>A fresh start; the same data folder again when keepData, as a second start of the program.</summary>
    public static void Boot(bool keepData = false, int seed = 1)
    {
        // The audio hub is static and initializes once per program.
        typeof(AudioManager).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        ((System.Collections.IDictionary)typeof(AudioManager).GetField("audioClips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        if (!keepData) DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString());
        Application.persistentDataPath = DataPath;
        UnityEngine.Random.InitState(seed);
        Host.Boot();
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Null(Host.Command(command));
        }
    }

    public static GameObject Find(string name) => Host.Find(name);

    public static string Text(string name) => Find(name).GetComponent<TextMeshProUGUI>().text;

    public static string Save => File.ReadAllText(Path.Combine(DataPath, "data.game"));
}
