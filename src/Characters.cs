/*
 * Abstract base for fighters that copies serialized maximum HP and MP into current values in
 * Start, so subclasses must change MaxHP or MaxMp before calling base.Start for the change to
 * reach the current values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public abstract class Characters : MonoBehaviour
{
    [SerializeField]
    private string characterName;
    [SerializeField]
    private int maxHP;
    [SerializeField]
    private int maxMP;

    protected int currentHP;
    protected int currentMP;

    protected virtual void Start()
    {
        currentHP = maxHP;
        currentMP = maxMP;
    }

    protected virtual void Update()
    {

    }

    public int MaxHP
    {
        set { maxHP = value; }
        get { return maxHP; }
    }

    public int MaxMp
    {
        set { maxMP = value; }
        get { return maxMP; }
    }

    public int CurrentHP
    {
        get { return currentHP; }
    }

    public int CurrentMp
    {
        get { return currentMP; }
    }
}
