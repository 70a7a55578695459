/*
 * Boss that makes a melee attack when the hero is within _attackRange and fires a projectile
 * otherwise. Each time it loses another third of its health it hides and strikes upward from below
 * the hero's x. Start sets the hero's IsAimingBlocked flag. SetHitZonesEnabled and the Collider2D
 * are turned off around firing and hidden phases.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class Worm : EnemyController
{
	private Collider2D _collider;

	[SerializeField]
	[Space]
	private ProjectileEmitter _projectileEmitter;

	private float _healthAmountToAttack = 1.0f;
	private int _healthAmountAttacks = 3;

	protected override void Awake()
	{
		base.Awake();
		_collider = GetComponent<Collider2D>();
		// First threshold is 1 - 1/3 ≈ 0.667.
		_healthAmountToAttack -= 1.0f/ _healthAmountAttacks;
	}

	protected override void Start()
	{
		base.Start();
		Game.Instance.Hero.IsAimingBlocked = true;
	}

	protected override void Death()
	{
		Game.Instance.Invoke(() =>
			{
				Game.Instance.RemoveEnemy(this);
			}, 4.0f);
	}

	protected override IEnumerator ProcessLogic()
	{
		if (_target == null || _target.Health <= 0 || !_target.gameObject.activeSelf || Health <= 0 || (_hasLoopedAtack && IsLoopedAttack) || Game.Instance.DialogPanel.IsDialog || Game.Instance.GameOver)
		{
			yield break;
		}

		if (!IsStandState)
		{
			yield break;
		}

		if ((Health/MaxHealth) <= _healthAmountToAttack)
		{
			_healthAmountToAttack -= 1.0f/ _healthAmountAttacks;
			// Example: at 60% health first is true and gives 6 strikes; at 30% it gives 12.
			yield return StartCoroutine(UpAttacks((Health/MaxHealth) > 0.5f));
		}

		_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
		if (_targetDistance <= _attackRange)
		{
			yield return new WaitForSeconds(Random.Range(2f, 4f));

			_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
			if (_targetDistance > _attackRange || Health <= 0)
			{
				yield break;
			}

			// Picks the L or R attack trigger with even odds.
			_animator.SetTrigger("Attack " + (Random.value > 0.5f ? "L" : "R") + " Trigger");
			yield return new WaitForSeconds(0.2f);
			_animator.speed = 0.2f;
			yield return new WaitForSeconds(1.0f);
			_animator.speed = 1;
			yield return new WaitForSeconds(1.5f);
		}
		else
		{
			_animator.SetTrigger("Fire Trigger");
			yield return new WaitForSeconds(0.52f);
			SetHitZonesEnabled(false);
			// Aims straight or tilted 22 degrees; the tilt's sign follows the x scale, so it
			// mirrors with the worm's facing.
			_projectileEmitter.transform.eulerAngles = new Vector3(0, 0, Random.value > 0.5f ? 0 : (22 * Mathf.Sign(transform.localScale.x)));
			_projectileEmitter.Emit();
			yield return new WaitForSeconds(0.5f);
			SetHitZonesEnabled(true);
			yield return new WaitForSeconds(1.0f);
		}
	}

	private IEnumerator UpAttacks(bool first)
	{
		_animator.SetTrigger("Hide Trigger");
		SetHitZonesEnabled(false);
		yield return new WaitForSeconds(1);
		_collider.enabled = false;
		yield return new WaitForSeconds(1);
		int count = first ? 6 : 12;
		for (int i = 0; i < count; ++i)
		{
			// Strikes stop early once the target has no health left.
			if (_target.Health <= 0)
			{
				break;
			}
			// Snaps under the target's x each strike; facing comes from which side of x = 0 it is
			// on.
			transform.position = new Vector3(_target.transform.position.x, transform.position.y, transform.position.z);
			IsRight = transform.position.x >= 0;
			yield return new WaitForSeconds(0.25f);
			_animator.SetTrigger("Attack Up Trigger");
			_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
			// Distance is measured after the 0.25 s wait. Within 1.5 the strike lands, turns the
			// target to match, and pauses 5 s. Otherwise the collider is exposed for 0.75 s.
			if (_targetDistance < 1.5f)
			{
				AnimatedAttack(_target, 2, 0);
				_target.IsRight = IsRight;
				yield return new WaitForSeconds(5);
			}
			else
			{
				_animator.SetTrigger("Attack Up End Trigger");
				_collider.enabled = true;
				yield return new WaitForSeconds(0.75f);
				_collider.enabled = false;
				yield return new WaitForSeconds(Random.Range(1f, 3f));
			}
		}
		// Resurfaces at x -8 facing right after the first round, or at x 8 facing left after later
		// rounds.
		transform.position = new Vector3(first ? -8 : 8, transform.position.y, transform.position.z);
		IsRight = first;
		_animator.SetTrigger("Show Trigger");
		yield return new WaitForSeconds(1);
		SetHitZonesEnabled(true);
		_collider.enabled = true;
		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// Passing true includes inactive children, so every HitZone collider is set.
	/// </summary>
	private void SetHitZonesEnabled(bool value)
	{
		HitZone[] hitZones = GetComponentsInChildren<HitZone>(true);
		for (int i = 0; i < hitZones.Length; ++i)
		{
			hitZones[i].GetComponent<Collider>().enabled = value;
		}
	}
}
