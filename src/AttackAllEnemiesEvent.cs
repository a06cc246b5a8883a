using UnityEngine.Events;public class AttackAllEnemiesEvent : UnityEvent<int> { }
