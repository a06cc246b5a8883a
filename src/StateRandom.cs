/*
 * On entering an animator state, sets the Random float parameter to a value between 0 and 1
 * inclusive; the parameter hash is computed only once.
 */
using UnityEngine;

public class StateRandom : StateMachineBehaviour
{
    private static int AnimatorRandom = Animator.StringToHash("Random");

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetFloat(AnimatorRandom, Random.Range(0f,1f));
    }
}
