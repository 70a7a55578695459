/*
 * Sets the named animator bool to _value on every update while the state is active.
 */
using UnityEngine;

public class SetBool : StateMachineBehaviour
{
    [SerializeField]
    private string _name;
    [SerializeField]
    private bool _value;


    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool(_name, _value);
    }
}
