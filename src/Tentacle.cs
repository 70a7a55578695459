/*
 * Enemy that stays flattened until the hero comes within _attackRange, then plays its show
 * animation once and keeps attacking from there. It blocks all damage outside stand state. On
 * death it disables its colliders, waits on a tween, and destroys itself.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class Tentacle : EnemyController
{
	private bool _shown;

	protected override void Awake()
	{
		base.Awake();
		// Zero y and z scale keep it hidden until ProcessLogic restores the scale.
		transform.localScale = new Vector3(transform.localScale.x, 0, 0);
		_target = Game.Instance.Hero;
	}

	protected override void Update()
	{
		// Replaces the base update entirely; it only mirrors stand state into the animator.
		_animator.SetBool("Stand State", IsStandState);
	}

	public override DamageResult Damage(float damage, Vector2 push, bool groundBounce, bool isRightAttack, int weaponIndex = -1)
	{
		if (!IsStandState)
		{
			return DamageResult.Block;
		}
		return base.Damage(damage, push, groundBounce, isRightAttack, weaponIndex);
	}

	protected override IEnumerator ProcessLogic()
	{
		// _shown is never cleared, so the show sequence runs at most once.
		if (_shown)
		{
			yield break;
		}

		if (_target == null || _target.Health <= 0 || !_target.gameObject.activeSelf || Health <= 0)
		{
			yield break;
		}

		_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
		if (_targetDistance <= _attackRange)
		{
			// The sign of the x scale sets the facing from IsRight.
			transform.localScale = new Vector3(IsRight ? 1 : -1, 1f, 1f);
			_animator.SetTrigger("Show Trigger");
			_shown = true;
		}
	}

	protected override void Death()
	{
		HitZone[] hitZones = GetComponentsInChildren<HitZone>();
		for (int i = 0; i < hitZones.Length; ++i)
		{
			hitZones[i].GetComponent<Collider>().enabled = false;
		}
		GetComponent<Collider2D>().enabled = false;
		// The relative tween has zero offset, so it only delays destruction by _afterAttackDelay
		// scaled by animator speed. The game drops the enemy at once.
		transform.DOMoveY(0, _afterAttackDelay/_animator.speed).SetRelative().OnComplete(() => { Destroy(gameObject); });
		Game.Instance.RemoveEnemy(this);
	}
}
