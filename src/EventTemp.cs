/*
 * Data asset for one event screen, created from the editor's asset menu, holding its display texts
 * and its damage, reward and analyze-mana numbers.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "EventDoc", order = 1)]
public class EventTemp : ScriptableObject
{
    [TextArea]
    public string OriginalText; 
    [TextArea]
    public string CheckingText;
    [TextArea]
    public string UsingText;
    [TextArea]
    public string ExitText;

    public int damage;
    public int reward;
    public int analyzeMana;
}
