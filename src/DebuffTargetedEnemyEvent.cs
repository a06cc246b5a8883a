/*
 * UnityEvent passing a target GameObject, a DebuffList, a float and an int.
 */
using UnityEngine;
using UnityEngine.Events;
public class DebuffTargetedEnemyEvent : UnityEvent<GameObject, DebuffList, float, int> { }
