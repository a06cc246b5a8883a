/*
 * Parameterless UnityEvent; invoking it notifies listeners without passing any data.
 */
using UnityEngine.Events;
public class CardDropOnWrongPlaceEvent : UnityEvent { }
