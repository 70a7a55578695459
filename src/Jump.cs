/*
 * State action that, once its delay passes, makes the BasePersonController on the animator's
 * object jump with the configured height, duration, move speed, time-scale option and easing.
 * Objects without that controller are skipped.
 */
using DG.Tweening;
using UnityEngine;

public class Jump : BaseStateAction
{
    [SerializeField]
    private float _height = 5;
    [SerializeField]
    private float _duration = 3/8f;
    [SerializeField]
    private Ease _ease = Ease.OutExpo;
    [SerializeField]
    private float _moveSpeed;
    [SerializeField]
    private bool _timeScaleIndepended;


    protected override void Action(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        var hero = animator.GetComponent<BasePersonController>();
        if (hero == null)
        {
            return;
        }

        hero.Jump(_height, _duration, _moveSpeed, _timeScaleIndepended, _ease);
    }
}
