/*
 * A melee enemy that reuses EnemyController's loop with its own pass: it walks into attack range,
 * pauses, then fires an attack plus one of four random combo triggers. Every frame it is held
 * within ±_zone on x, and its collider is off while the animator plays a state tagged Animated. On
 * death it stays in the scene and is removed from the game four seconds later.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class Fighter : EnemyController
{
    [SerializeField] private float _zone = 8f;

    private Collider2D _collider;

    protected override void Awake()
    {
        base.Awake();
        _collider = GetComponent<Collider2D>();
    }

    protected override void Update()
    {
        base.Update();
        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -_zone, _zone), transform.position.y, transform.position.z);
        // This turns physics contacts against the fighter off for as long as an Animated-tagged
        // state plays.
        _collider.enabled = !_animator.GetCurrentAnimatorStateInfo(0).IsTag("Animated");
    }

    protected override void Death()
    {
        Game.Instance.Invoke(() => { Game.Instance.RemoveEnemy(this); }, 4f);
    }

    protected override IEnumerator ProcessLogic()
    {
        if (_target == null || _target.Health <= 0f || !_target.gameObject.activeSelf || Health <= 0f || (_hasLoopedAtack && IsLoopedAttack) || Game.Instance.DialogPanel.IsDialog || Game.Instance.GameOver)
        {
            _animator.SetBool("Forward", false);
            yield break;
        }

        _targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
        if (_targetDistance > _attackRange)
        {
            IsRight = _target.transform.position.x > transform.position.x;
            _animator.SetBool("Forward", true);
            yield break;
        }

        _animator.SetBool("Forward", false);

        yield return new WaitForSeconds(Random.Range(_attackMinDelay, _attackMaxDelay));

        _targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
        if (_targetDistance > _attackRange)
        {
            yield break;
        }

        if (Health <= 0f) yield break;

        IsRight = _target.transform.position.x > transform.position.x;
        _animator.SetTrigger("Attack Trigger");

        // The integer Random.Range excludes its upper bound, so combo is 1 to 4.
        int combo = Random.Range(1, 5);
        _animator.SetTrigger("Combo " + combo);

        // Combo 4 is a leap: once airborne, the fighter tweens to 2 units short of the target, on
        // the side it came from.
        if (combo == 4)
        {
            while (!InAir) yield return new WaitForEndOfFrame();

            IsRight = _target.transform.position.x > transform.position.x;
            transform.DOMoveX(_target.transform.position.x + (IsRight ? -2 : 2), 1f);
        }

        // The fighter waits a second, then until it is back in a stand state, before the
        // after-attack delay.
        yield return new WaitForSeconds(1f);

        while (!IsStandState) yield return new WaitForEndOfFrame();

        yield return new WaitForSeconds(_afterAttackDelay);
    }
}
