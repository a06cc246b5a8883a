/*
 * UnityEvent that hands listeners the Card instance passed to Invoke.
 */
using UnityEngine.Events;

public class CardUsedEvent : UnityEvent<Card> { }
