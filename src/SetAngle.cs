/*
 * Tweens the object's local Z rotation to _angle over the state's length on entry, and back to the
 * first recorded angle on exit. Any running tween is killed first, so the two never compete.
 */
using DG.Tweening;
using UnityEngine;

public class SetAngle : StateMachineBehaviour
{
    [SerializeField]
    private float _angle;
    [SerializeField]
    private Ease _ease = Ease.Linear;

    private Tweener _tween;
    /// <summary>
    /// NaN means the original angle is not captured yet; it is read only on the first entry.
    /// </summary>
    private float _originAngle = float.NaN;

    
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (float.IsNaN(_originAngle))
        {
            _originAngle = animator.transform.localEulerAngles.z;
        }
        
        if (_tween != null)
        {
            _tween.Kill();
        }

        _tween = animator.transform.DOLocalRotate(new Vector3(0, 0, _angle), stateInfo.length).SetEase(_ease);
    }
    
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (_tween != null)
        {
            _tween.Kill();
        }

        _tween = animator.transform.DOLocalRotate(new Vector3(0, 0, _originAngle), stateInfo.length).SetEase(_ease);
    }
}
