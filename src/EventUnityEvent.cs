/*
 * Declares concrete UnityEvent subclasses, one per event kind; each generic argument fixes what
 * listeners receive, such as a bool for mana bursts or the Player on death.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using UnityEngine;

#region MagicPool Events
public class StartNewBattleEvent : UnityEvent { }
#endregion

#region ManaBurst Events
public class ManaBurstedEvent : UnityEvent<bool> { }
public class InitialAsBurstedEvent : UnityEvent<bool> { }
#endregion

#region CardCenter Event
public class SpellButtonEvent : UnityEvent<GameObject> { }
#endregion

#region Timer Events
public class TimerFinishedEvent : UnityEvent { }
#endregion

#region Player Events
public class PlayerDeadEvent : UnityEvent<Player> { }
#endregion
