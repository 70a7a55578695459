/*
 * State action that plays sound _index through the object's AudioSourcePlayer with the set volume
 * scale and pitch. Nothing plays if that component is missing.
 */
using UnityEngine;

public class PlayAudioSource : BaseStateAction
{
    [SerializeField]
    private int _index;
    [SerializeField]
    private float _volumeScale = 1;
    [SerializeField]
    private float _pitch = 1;

    
    protected override void Action(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var audioSourcePlayer = animator.GetComponent<AudioSourcePlayer>();
        if (audioSourcePlayer == null)
        {
            return;
        }

        audioSourcePlayer.PlayAudio(_index, _volumeScale, _pitch);
    }
}
