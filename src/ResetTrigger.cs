/*
 * Clears every listed trigger on state entry, so triggers set earlier cannot fire later
 * transitions.
 */
using UnityEngine;

public class ResetTrigger : StateMachineBehaviour
{
    [SerializeField]
    private string[] _names;


    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        for (int i = 0; i < _names.Length; i++)
        {
            animator.ResetTrigger(_names[i]);
        }
    }
}
