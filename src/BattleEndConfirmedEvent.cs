/*
 * Parameterless UnityEvent; listeners receive no data when it is invoked.
 */
using UnityEngine.Events;
public class BattleEndConfirmedEvent : UnityEvent {}
