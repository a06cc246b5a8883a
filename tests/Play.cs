using System;
using System.IO;
using System.Linq;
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

    /// <summary>From a fresh start through the spell book with twenty Fireballs, to the Adventure at this stage with these path cards.</summary>
    public static void ToAdventure(int stage = 1, params AdvCardType[] cards)
    {
        Boot();
        Do("click StartBtn", "click Fireball", "click UnlockBtn");
        for (int i = 0; i < 20; i++) Do("click AddBtn");
        for (int i = 1; i < stage; i++) Player.GoToNextStage();
        Player.currectAdvCard.AddRange(cards);
        Do("click ConfirmBtn");
    }

    /// <summary>Picks a battle card with a deck of twenty of this spell.</summary>
    public static void ToBattle(CardNames spell = CardNames.Fireball, int stage = 1, AdvCardType card = AdvCardType.Battle)
    {
        ToAdventure(stage, card);
        Player.SetDeck(Enumerable.Repeat(SpellDatabase.GetScriptableCard(spell), 20).ToList());
        Do("click " + card + "Card(Clone)", "wait 2");
    }

    public static GameObject[] Enemies => GameObject.FindGameObjectsWithTag("Enemies");

    public static GameObject[] Hand => Children("HandSlot");

    /// <summary>The children of an object named by its name, in their order.</summary>
    public static GameObject[] Children(string name)
    {
        Transform parent = Find(name).transform;
        return Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i).gameObject).ToArray();
    }

    public static string Life(GameObject enemy) => enemy.transform.Find("Life").GetComponent<TextMeshProUGUI>().text;

    public static int Hp(GameObject enemy) => int.Parse(Life(enemy).Split('/')[0]);

    public static void Cast(GameObject card, GameObject target) =>
        Do("drag " + card.GetInstanceID() + " " + (target == null ? "none" : target.GetInstanceID().ToString()));

    public static string Description(GameObject card) => card.transform.Find("Description").GetComponent<TextMeshProUGUI>().text;

    public static GameObject Find(string name) => Host.Find(name);

    /// <summary>The text of an object named by its name, or by its name and a path under it ("Mana/Text").</summary>
    public static string Text(string path)
    {
        string[] parts = path.Split('/', 2);
        Transform found = Find(parts[0]).transform;
        return (parts.Length > 1 ? found.Find(parts[1]) : found).GetComponent<TextMeshProUGUI>().text;
    }

    public static string Save => File.ReadAllText(Path.Combine(DataPath, "data.game"));
}
