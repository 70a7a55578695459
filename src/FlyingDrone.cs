/*
 * A flying enemy that chases the target along x and attacks by diving at it. Awake shifts its
 * height by up to ±_flyingHeightRange and scales its speed and sound pitch by the animator speed
 * set in the base Awake. A pass either moves it toward the target through _xSpeed or, within
 * attack range, tweens it to the target's pelvis and then out past the target, with the audio
 * pitch raised during the dive.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class FlyingDrone : EnemyController
{
    [SerializeField] private AudioSource _audio;

    [SerializeField] private float _flyingHeightRange = 2f;
    [SerializeField] private float _flyingSpeed = 3f;

    private Tweener _tween;

    protected override void Awake()
    {
        base.Awake();
        _flyingHeight += Random.Range(-_flyingHeightRange, _flyingHeightRange);
        _flyingSpeed *= _animator.speed;
        _audio.pitch *= _animator.speed;
    }

    protected override void Death()
    {
        base.Death();
        Pelvis.gameObject.SetActive(false);
        _animator.enabled = false;
        // Killing the tween stops a dive in progress from moving the dead drone.
        if (_tween != null)
        {
            _tween.Kill();
        }

        _audio.Stop();
    }

    protected override IEnumerator ProcessLogic()
    {
        if (_target == null || _target.Health <= 0f || !_target.gameObject.activeSelf || Health <= 0f || (_hasLoopedAtack && IsLoopedAttack) || Game.Instance.DialogPanel.IsDialog || Game.Instance.GameOver)
        {
            _xSpeed = 0f;
            yield break;
        }

        _targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
        if (_targetDistance > _attackRange)
        {
            IsRight = _target.transform.position.x > transform.position.x;
            _xSpeed = _flyingSpeed * (IsRight ? 1 : -1);
            yield break;
        }

        _xSpeed = 0f;

        _animator.SetTrigger("Attack Trigger");

        // The dive lasts _attackMinDelay and the retreat _attackMaxDelay, both scaled by animator
        // speed.
        _tween = transform.DOMove(new Vector3(_target.Pelvis.transform.position.x, _target.Pelvis.transform.position.y, transform.position.z), _attackMinDelay * _animator.speed);
        _audio.pitch *= 1.5f;

        yield return new WaitForSeconds(_attackMinDelay * _animator.speed);

        if (Health <= 0f) yield break;

        // The drone retreats to twice the attack range beyond the target, on the far side from
        // where it came, back at flying height.
        _tween = transform.DOMove(new Vector3(_target.transform.position.x + (IsRight ? _attackRange * 2f : _attackRange * -2f), _flyingHeight, transform.position.z), _attackMaxDelay * _animator.speed);
        _audio.pitch /= 1.5f;

        yield return new WaitForSeconds(_attackMaxDelay * _animator.speed);

        if (Health <= 0f) yield break;

        IsRight = _target.transform.position.x > transform.position.x;
    }
}
