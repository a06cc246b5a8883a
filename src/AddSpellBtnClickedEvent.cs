/*
 * Carries a ScriptableCard and whether LeftPage's add (true) or minus (false) button fired.
 */
using UnityEngine.Events;
public class AddSpellBtnClickedEvent : UnityEvent<ScriptableCard, bool> { }
