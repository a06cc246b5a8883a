/*
 * UnityEvent that hands listeners a single GameObject argument when invoked.
 */
using UnityEngine;
using UnityEngine.Events;
public class CardGeneratedEvent : UnityEvent<GameObject> { }
