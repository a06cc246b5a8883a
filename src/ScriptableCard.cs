/*
 * An asset, created from the ScriptableObjects/Cards menu, that holds one card's data; Card reads
 * these fields in Start, and SpellDatabase loads these assets by card name.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/Cards", order = 1)]
public class ScriptableCard : ScriptableObject
{
    public Sprite backgroundSprite;
    public Sprite backgroundSpriteManaBursted;
    public Sprite cardSprite;
    /// <summary>
    /// Base damage; Card adds the player's current MP to it.
    /// </summary>
    public int damage;

    public SpellAttribute spellAttribute;

    public TargetedEnemy targetedEnemy;

    public List<CardType> cardType;

    public CardNames cardName;
    public string nameToDisplay;

    public int burstedCost;

    public BuffList buffList;
    public DebuffList debuffList;

    public int effectRound;
    public int effectValue;

    public ManaBurstedEffect manaBurstedEffect;
    public float burstedValue;

    public int level;

    public int cost;
    public int unlockFee;
}
