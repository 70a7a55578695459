/*
 * State action that shakes the game camera with the set duration and strength, skipped when no
 * Game instance exists.
 */
using UnityEngine;

public class ShakeCamera : BaseStateAction
{
    [SerializeField]
    private float _duration = 0.25f;
    [SerializeField]
    private float _strength = 0.25f;


    protected override void Action(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (Game.Instance != null)
        {
            Game.Instance.CameraFollow.Shake(_duration, _strength);
        }
    }
}
