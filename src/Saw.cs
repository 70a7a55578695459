/*
 * Runs a boss that mixes near and far attacks with a spin attack that fires each time its health
 * drops past another quarter. Each ProcessLogic cycle stops early when the target or game state
 * rules out attacking. Otherwise it first runs CheckSpinAttack to completion, then picks an attack
 * by horizontal distance. During a spin the Collider2D and every child HitZone collider are off,
 * and Update skips the base update. _healthAmountToAttack and _spinAttacks carry the spin state
 * from one cycle to the next.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

[RequireComponent(typeof(Collider2D))]
public class Saw : EnemyController
{
	/// <summary>
	/// Number of spins done so far; CheckSpinAttack picks its movement pattern from this count.
	/// </summary>
	private int _spinAttacks;
	/// <summary>
	/// Health fraction at or below which the next spin starts. Awake sets it to 0.75, and each spin
	/// lowers it by a further 0.25.
	/// </summary>
	private float _healthAmountToAttack = 1.0f;
	private int _healthAmountAttacks = 4;
	/// <summary>
	/// Starting x. The spin patterns sweep between _originX and -_originX, mirrored across x = 0.
	/// </summary>
	private float _originX;
	private Collider2D _collider;

	[SerializeField]
	private HitElement _spinElement;

	protected override void Awake()
	{
		base.Awake();
		_collider = GetComponent<Collider2D>();
		// First threshold is one step below full health: 1 - 1/4 = 0.75.
		_healthAmountToAttack -= 1.0f/ _healthAmountAttacks;
		_originX = transform.position.x;
		_spinElement.gameObject.SetActive(false);
	}

	protected override void Update()
	{
		// While a spin has the collider disabled, all base update logic is skipped.
		if (_collider.enabled)
		{
			base.Update();
		}
	}

	protected override void Death()
	{
		// Removal from the game's enemy list waits 3 seconds.
		Game.Instance.Invoke(() =>
			{
				Game.Instance.RemoveEnemy(this);
			}, 3.0f);
	}

	protected override IEnumerator ProcessLogic()
	{
		// Clears "Forward" so the enemy stops advancing whenever it cannot attack.
		if (_target == null || _target.Health <= 0 || !_target.gameObject.activeSelf || Health <= 0 || (_hasLoopedAtack && IsLoopedAttack) || Game.Instance.DialogPanel.IsDialog || Game.Instance.GameOver)
		{
			_animator.SetBool("Forward", false);
			yield break;
		}

		if (!IsStandState)
		{
			yield break;
		}

		// The spin check is awaited, so a spin that is due finishes before any other attack is
		// chosen.
		yield return StartCoroutine(CheckSpinAttack());

		_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
		// Near attack: waits up to _attackMaxDelay frame by frame. It gives up if the target
		// leaves _attackRange or health reaches the spin threshold, so the spin fires next cycle.
		if (_targetDistance <= _minDistance)
		{
			float time = 0;
			while (time < _attackMaxDelay)
			{
				_targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
				if (_targetDistance > _attackRange || Health / MaxHealth <= _healthAmountToAttack)
				{
					yield break;
				}
				time += Time.deltaTime;
				yield return new WaitForEndOfFrame();
			}
			_animator.SetTrigger("Attack Trigger");
			yield return new WaitForSeconds(0.2f);
			// After 0.2 s the animator runs at 0.2 speed for a random 0.75–1 s to hold the swing,
			// then returns to normal speed.
			_animator.speed = 0.2f;
			yield return new WaitForSeconds(Random.Range(0.75f, 1.0f));
			_animator.speed = 1;
		}
		else if (_targetDistance <= _attackRange)
		{
			// Integer Random.Range excludes its maximum, so an airborne target gets index 1 or 2
			// and a grounded one gets 0 or 1.
			int sawIndex = _target.InAir ? Random.Range(1, 3) : Random.Range(0, 2);
			_animator.SetInteger("Attack Index", sawIndex);
			_animator.SetTrigger("Far Attack Trigger");
			// Indices 0 and 1 get the slowed hold; index 2 plays at full speed.
			if (sawIndex < 2)
			{
				yield return new WaitForSeconds(0.25f);
				_animator.speed = 0.2f;
				yield return new WaitForSeconds(0.5f);
				_animator.speed = 1;
			}
			yield return new WaitForSeconds(_attackMinDelay);
		}
	}

	private IEnumerator CheckSpinAttack()
	{
		// Example: with MaxHealth 100 and Health 70, 0.7 <= 0.75 starts spin one, and the
		// threshold drops to 0.5.
		if (Health <= 0 || (Health/MaxHealth) > _healthAmountToAttack)
		{
			yield break;
		}
		// Lowered first, so the same health level cannot start a second spin.
		_healthAmountToAttack -= 1.0f/ _healthAmountAttacks;
		++_spinAttacks;
		_animator.SetTrigger("Spin Trigger");
		_animator.SetBool("Forward", true);
		yield return new WaitForSeconds(1);
		_collider.enabled = false;
		transform.DOMoveY(-2, 0.25f);
		_spinElement.gameObject.SetActive(true);
		// Passing true includes inactive children, so every HitZone collider is turned off.
		HitZone[] hitZones = GetComponentsInChildren<HitZone>(true);
		for (int i = 0; i < hitZones.Length; ++i)
		{
			hitZones[i].GetComponent<Collider>().enabled = false;
		}

		yield return new WaitForSeconds(0.25f);

		// Pattern 1: five 1.5 s horizontal passes between -_originX and _originX, with the facing
		// flipped at each turn.
		if (_spinAttacks == 1)
		{
			float time = 1.5f;
			transform.DOMoveX(-_originX, time);
			yield return new WaitForSeconds(time);
			// Turning the spin element off for one frame and back on at each turn makes Unity run
			// its disable and enable callbacks again.
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = true;
			transform.DOMoveX(_originX, time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = false;
			transform.DOMoveX(-_originX, time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = true;
			transform.DOMoveX(_originX, time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = false;
			transform.DOMoveX(-_originX, time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			IsRight = true;
		}
		else if (_spinAttacks == 2)
		{
			float time = 1.5f;
			transform.DOMove(new Vector3(_originX, -2, transform.position.z), time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = false;
			transform.DOMove(new Vector3(-_originX, 4, transform.position.z), time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = true;
			transform.DOMoveY(-2, time*0.5f);
			yield return new WaitForSeconds(time*0.5f);
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = true;
			transform.DOMove(new Vector3(_originX, 4, transform.position.z), time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = false;
			transform.DOMove(new Vector3(-_originX, -2, transform.position.z), time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			yield return new WaitForEndOfFrame();
			_spinElement.gameObject.SetActive(true);
			IsRight = true;
			transform.DOMove(new Vector3(_originX, -2, transform.position.z), time);
			yield return new WaitForSeconds(time);
			_spinElement.gameObject.SetActive(false);
			IsRight = false;
		}
		else if (_spinAttacks == 3)
		{
			// Pattern 3 moves the enemy by hand each frame: 6 units/s sideways and y = 2·sin(4t)
			// starting from t = 3. It reverses past each edge, and the loop ends after nine
			// reversals (times 0 through 8).
			Vector3 pos = transform.position;
			int times = 0;
			float time = 3;
			while (times <= 8)
			{
				pos.x += (IsRight ? 1 : -1) * 6 * Time.deltaTime;
				pos.y = Mathf.Sin(time*4) * 2;
				time += Time.deltaTime;
				transform.position = pos;
				if ((IsRight && transform.position.x > _originX) || (!IsRight && transform.position.x < -_originX))
				{
					++times;
					IsRight = !IsRight;
					_spinElement.gameObject.SetActive(false);
					yield return new WaitForEndOfFrame();
					_spinElement.gameObject.SetActive(true);
				}
				yield return new WaitForEndOfFrame();
			}
			_spinElement.gameObject.SetActive(false);
			IsRight = true;
		}
		// Shared recovery: rise back to y 0 over 0.25 s, turn the colliders and HitZones back on,
		// then pause 0.5 s before ProcessLogic continues.
		_animator.SetBool("Forward", false);
		transform.DOMoveY(0, 0.25f);
		yield return new WaitForSeconds(0.25f);
		_collider.enabled = true;
		hitZones = GetComponentsInChildren<HitZone>(true);
		for (int i = 0; i < hitZones.Length; ++i)
		{
			hitZones[i].GetComponent<Collider>().enabled = true;
		}
		yield return new WaitForSeconds(0.5f);
	}
}
