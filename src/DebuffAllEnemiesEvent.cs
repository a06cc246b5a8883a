/*
 * UnityEvent passing a DebuffList, a float and an int to listeners.
 */
using UnityEngine.Events;
public class DebuffAllEnemiesEvent : UnityEvent<DebuffList, float, int> { }
