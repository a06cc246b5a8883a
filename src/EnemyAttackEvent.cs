/*
 * UnityEvent that delivers a single int argument to each registered listener.
 */
using UnityEngine.Events;
public class EnemyAttackEvent : UnityEvent<int> {}
