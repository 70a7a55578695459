/*
 * State action that plays particle entry _index through the object's ParticleSystemPlayer, and
 * does nothing when that component is absent.
 */
using UnityEngine;

public class PlayParticleSystem : BaseStateAction
{
    [SerializeField]
    private int _index;


    protected override void Action(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var particleSystemPlayer = animator.GetComponent<ParticleSystemPlayer>();
        if (particleSystemPlayer == null)
        {
            return;
        }

        particleSystemPlayer.PlayParticle(_index);
    }
}
