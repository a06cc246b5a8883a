/*
 * Loads each fire spell's card prefab and its ScriptableCard from Resources into two dictionaries
 * keyed by card name. Initialize must run before GetCard or GetScriptableCard, which read these
 * dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SpellDatabase
{
    static string resourcePath = "Prefabs/SpellCard/";
    static string scriptableCardPath = "ScriptableObjects/";
    static string firePath = "Fire/";

    static Dictionary<CardNames, GameObject> spellList;
    static Dictionary<CardNames, ScriptableCard> scriptableCardList;

    public static void Initialize()
    {
        // Fresh dictionaries are made on each call, so calling Initialize again doesn't hit
        // duplicate keys.
        spellList = new Dictionary<CardNames, GameObject>();
        scriptableCardList = new Dictionary<CardNames, ScriptableCard>();

        AddToSpellList(CardNames.BlastFireball);
        AddToSpellList(CardNames.BreathOfSalamander);
        AddToSpellList(CardNames.ChainBlast);
        AddToSpellList(CardNames.ChainFireBall);
        AddToSpellList(CardNames.DragonBreath);
        AddToSpellList(CardNames.FireArror);
        AddToSpellList(CardNames.Fireball);
        AddToSpellList(CardNames.Firewall);
        AddToSpellList(CardNames.GreatFireBall);
        AddToSpellList(CardNames.Meteorite);
    }

    public static GameObject GetCard(CardNames cardName)
    {
        // A name that Initialize didn't add throws KeyNotFoundException.
        return spellList[cardName];
    }

    public static ScriptableCard GetScriptableCard(CardNames cardName)
    {
        return scriptableCardList[cardName];
    }

    static void AddToSpellList(CardNames cardNames)
    {
        // Paths are built from the name, e.g. Fireball loads Prefabs/SpellCard/Fire/Fireball and
        // ScriptableObjects/Fire/Fireball.
        spellList.Add(cardNames, Resources.Load<GameObject>(resourcePath + firePath + cardNames.ToString()));
        scriptableCardList.Add(cardNames, Resources.Load<ScriptableCard>(scriptableCardPath + firePath + cardNames.ToString()));
    }
}
