/*
 * Boss that, after a wait, uses a far "Attack" when the hero is beyond _attackRange or a "Thorn"
 * attack when the hero is within it. Each time it loses another third of its health it runs a walk
 * attack that paces between the edges three times. CheckWalkAttack is awaited before and after
 * each wait, so a crossed threshold is handled before the attack fires. Update turns the body
 * collider off while the "Walk Attack" state plays.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class Tumulus : EnemyController
{
	[SerializeField]
	private float _thornDelay = 5.0f;

	private Collider2D _collider;

	/// <summary>
	/// Awake makes this 1 - 1/3 ≈ 0.667; each walk attack lowers it by another third.
	/// </summary>
	private float _healthAmountToAttack = 1.0f;
	private int _healthAmountAttacks = 3;
	private float _originX;

	protected override void Awake()
	{
		base.Awake();
		_collider = GetComponent<Collider2D>();
		_healthAmountToAttack -= 1.0f/ _healthAmountAttacks;
		_originX = transform.position.x;
	}

	protected override void Update()
	{
		base.Update();
		// Checked every frame against the current state of animator layer 0.
		_collider.enabled = !_animator.GetCurrentAnimatorStateInfo(0).IsName("Walk Attack");
	}

	protected override IEnumerator ProcessLogic()
	{
		if (_target == null || _target.Health <= 0 || !_target.gameObject.activeSelf || Health <= 0 || (_hasLoopedAtack && IsLoopedAttack) || Game.Instance.DialogPanel.IsDialog || Game.Instance.GameOver)
		{
			_animator.SetBool("Forward", false);
			yield break;
		}

		if (!IsStandState)
		{
			yield break;
		}

		yield return StartCoroutine(CheckWalkAttack());

		_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
		// Out of range: a random wait, then the far attack, with distance and health checked again
		// after the wait.
		if (_targetDistance > _attackRange)
		{
			yield return new WaitForSeconds(Random.Range(_attackMinDelay, _attackMaxDelay));

			yield return StartCoroutine(CheckWalkAttack());

			_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
			if (Health <= 0 || _targetDistance < _attackRange)
			{
				yield break;
			}
			_animator.SetTrigger("Attack Trigger");
			yield return new WaitForSeconds(_afterAttackDelay);
		}
		else
		{
			// In range: waits _thornDelay, then uses the thorn attack only if the hero is still in
			// range.
			yield return new WaitForSeconds(_thornDelay);

			yield return StartCoroutine(CheckWalkAttack());

			_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
			if (Health <= 0 || _targetDistance > _attackRange)
			{
				yield break;
			}
			_animator.SetTrigger("Thorn Trigger");
			yield return new WaitForSeconds(_afterAttackDelay);
		}
	}

	protected override void Death()
	{
		Game.Instance.Invoke(() =>
			{
				Game.Instance.RemoveEnemy(this);
			}, 2.0f);
	}

	/// <summary>
	/// Deals 1 damage with push (5, 5) only to a grounded target; the direction flag is the
	/// opposite of the target's facing.
	/// </summary>
	private void GroundHit()
	{
		if (!_target.InAir)
		{
			_target.Damage(1, new Vector2(5, 5), false, !_target.IsRight);
		}
	}

	private IEnumerator CheckWalkAttack()
	{
		if (Health <= 0 || (Health/MaxHealth) > _healthAmountToAttack)
		{
			yield break;
		}
		_healthAmountToAttack -= 1.0f/ _healthAmountAttacks;
		_animator.SetTrigger("Walk Trigger");
		_animator.SetBool("Forward", true);

		// Three legs, each waiting frame by frame until x passes 0.5 beyond the current edge
		// (_originX or -_originX), then flipping the facing. The loop only waits and moves nothing
		// itself.
		for (int i = 0; i < 3; ++i)
		{
			if (IsRight)
			{
				while (transform.position.x < _originX + 0.5f)
				{
					yield return new WaitForEndOfFrame();
				}
			}
			else
			{
				while (transform.position.x > -_originX - 0.5f)
				{
					yield return new WaitForEndOfFrame();
				}
			}
			IsRight = !IsRight;
		}
		_animator.SetBool("Forward", false);
	}
}
