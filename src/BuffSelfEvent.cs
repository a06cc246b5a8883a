/*
 * UnityEvent passing a BuffList, a float and an int to listeners.
 */
using UnityEngine.Events;
public class BuffSelfEvent : UnityEvent<BuffList, float, int> { }
