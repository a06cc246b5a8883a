/*
 * UnityEvent that delivers a single GameObject argument to registered listeners.
 */
using UnityEngine;
using UnityEngine.Events;
public class EnemyDeathEvent : UnityEvent<GameObject> {}
