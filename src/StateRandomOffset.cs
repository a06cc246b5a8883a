/*
 * On entering an animator state, sets its Offset float parameter to a random time between zero and
 * the state's length in seconds.
 */
using UnityEngine;

public class StateRandomOffset : StateMachineBehaviour
{
    private static int AnimatorOffset = Animator.StringToHash("Offset");

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetFloat(AnimatorOffset, Random.Range(0f, stateInfo.length));
    }
}
