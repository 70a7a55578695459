/*
 * Base for animator state behaviours that call Action once per state entry, after _time seconds of
 * game time or after _time of normalized state time. A looping state calls it again on each new
 * loop. A zero or negative _time calls it right on entry.
 */
using UnityEngine;

public abstract class BaseStateAction : StateMachineBehaviour
{
    [SerializeField]
    private float _time;
    [SerializeField]
    private bool _fixedTime = true;

    private bool _done;
    private float _startTime;
    private int _loop;


    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        _done = false;
        _startTime = Time.time;
        _loop = 0;
        if (_time <= 0)
        {
            _done = true;
            Action(animator, stateInfo, layerIndex);
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (_done)
        {
            // The integer part of normalizedTime counts completed loops, so reaching _loop + 1
            // starts a new cycle and resets the timers.
            if (stateInfo.loop && stateInfo.normalizedTime >= _loop + 1)
            {
                _loop++;
                _done = false;
                _startTime = Time.time;
            }

            return;
        }

        if ((_fixedTime && Time.time - _startTime < _time) || (!_fixedTime && stateInfo.normalizedTime - _loop < _time))
        {
            return;
        }

        _done = true;
        Action(animator, stateInfo, layerIndex);
    }

    protected abstract void Action(Animator animator, AnimatorStateInfo stateInfo, int layerIndex);
}
