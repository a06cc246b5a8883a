/*
 * UnityEvent passing a targeted GameObject and an integer argument to listeners.
 */
using UnityEngine;
using UnityEngine.Events;
public class AttackTargetedEnemyEvent : UnityEvent<GameObject, int> { }
