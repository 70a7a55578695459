/*
 * Boss with a fixed cycle: random wait, meteor shower, random wait, summoned wave, then a window
 * where she can be hurt. Both attacks pick variant 0–2 from health lost using (int)(3·(1 −
 * fraction)); for example, 60% health gives (int)1.2 = 1. Hit drops the shield. If enough damage
 * lands within 5 s she falls for 10 s, then stands and restores the shield.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Collider2D))]
public class Witch : EnemyController
{
	/// <summary>
	/// Taken from _shieldObject in Awake; Hit stops and replays it as the shield goes down and
	/// comes back.
	/// </summary>
	private ParticleSystem _shieldParticleSystem;

	[SerializeField]
	[Space]
	private ProjectileEmitter _projectileEmitter;
	[SerializeField]
	private Transform _bloodAndShield;

	protected override void Awake()
	{
		base.Awake();
		_shieldParticleSystem = _shieldObject.GetComponent<ParticleSystem>();
	}

	protected override void Update()
	{
		// Vertical speed is zeroed before every base update.
		_ySpeed = 0;
		base.Update();
	}

	protected override void Death()
	{
		Game.Instance.Invoke(() =>
			{
				Game.Instance.RemoveEnemy(this);
			}, 3.5f);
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

		yield return new WaitForSeconds(Random.Range(_attackMinDelay, _attackMaxDelay));

		// The fraction is read once, so both attacks use the same variant even if health changes
		// between them.
		float healthAmount = Health / MaxHealth;
		yield return StartCoroutine(MeteorShower((int)(3 * (1 - healthAmount))));

		yield return new WaitForSeconds(Random.Range(_attackMinDelay, _attackMaxDelay));

		yield return StartCoroutine(Summon((int)(3 * (1 - healthAmount))));

		yield return StartCoroutine(Hit());
	}

	private IEnumerator MeteorShower(int type)
	{
		_animator.SetTrigger("Attack Trigger");
		yield return new WaitForSeconds(1);
		// Only x of the emitter origin changes; its y and z are kept.
		Vector3 pos = _projectileEmitter.Origin.transform.position;
		if (type == 0)
		{
			for (int i = 0; i < 7; ++i)
			{
				pos.x = -8 + i * 2;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(1);
			}
			for (int i = 0; i < 7; ++i)
			{
				pos.x = 4 - i * 2;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(1);
			}
		}
		else if (type == 1)
		{
			for (int i = 0; i < 7; ++i)
			{
				pos.x = 4 - i * 2;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
			for (int i = 0; i < 7; ++i)
			{
				pos.x = -8 + i * 2;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
			for (int i = 0; i < 7; ++i)
			{
				pos.x = 4 - i * 2;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
		}
		else if (type == 2)
		{
			// Variant 2: steps of 4 give four shots per sweep at -8, -4, 0 and 4. There are six
			// sweeps: left-right, right-left, right-left, left-right, left-right, right-left.
			for (int i = 0; i < 4; ++i)
			{
				pos.x = -8 + i * 4;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
			for (int i = 0; i < 4; ++i)
			{
				pos.x = 4 - i * 4;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
			for (int i = 0; i < 4; ++i)
			{
				pos.x = 4 - i * 4;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
			for (int i = 0; i < 4; ++i)
			{
				pos.x = -8 + i * 4;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
			for (int i = 0; i < 4; ++i)
			{
				pos.x = -8 + i * 4;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
			for (int i = 0; i < 4; ++i)
			{
				pos.x = 4 - i * 4;
				_projectileEmitter.Origin.transform.position = pos;
				_projectileEmitter.Emit();
				yield return new WaitForSeconds(0.75f);
			}
		}
		_animator.SetTrigger("Attack End Trigger");
	}

	private IEnumerator Summon(int type)
	{
		_animator.SetTrigger("Summon Trigger");
		yield return new WaitForSeconds(1);
		// Variant 0: twelve spawns 2 s apart: i 0–3 Lower, 4–7 Shield, 8–11 RedShield. Even i
		// spawns at x -13 and odd i at 13.
		if (type == 0)
		{
			for (int i = 0; i < 12; ++i)
			{
				EnemyType enemyType = EnemyType.Lower;
				if (i > 3 && i < 8)
				{
					enemyType = EnemyType.Shield;
				}
				else if (i >= 8)
				{
					enemyType = EnemyType.RedShield;
				}
				EnemyController enemy = App.CreateEnemy(enemyType);
				enemy.transform.position = new Vector3(i % 2 == 0 ? -13 : 13, enemy.transform.position.y, enemy.transform.position.z);
				Game.Instance.AddEnemy(enemy);
				yield return new WaitForSeconds(2);
			}
		}
		else if (type == 1)
		{
			// Variant 1: twenty spawns 1.5 s apart: 0–5 Dog, 6–9 FlyingThorn, 10–15 RedShield,
			// 16–19 Lava.
			for (int i = 0; i < 20; ++i)
			{
				EnemyType enemyType = EnemyType.Dog;
				if (i > 5 && i < 10)
				{
					enemyType = EnemyType.FlyingThorn;
				}
				else if (i >= 10 && i < 16)
				{
					enemyType = EnemyType.RedShield;
				}
				else if (i >= 16)
				{
					enemyType = EnemyType.Lava;
				}
				EnemyController enemy = App.CreateEnemy(enemyType);
				enemy.transform.position = new Vector3(i % 2 == 0 ? -13 : 13, enemy.transform.position.y, enemy.transform.position.z);
				Game.Instance.AddEnemy(enemy);
				yield return new WaitForSeconds(1.5f);
			}
		}
		else if (type == 2)
		{
			// Variant 2: 0–5 Shield, 6–11 RedShield, 12–17 Lava, 18–19 Bull.
			for (int i = 0; i < 20; ++i)
			{
				EnemyType enemyType = EnemyType.Shield;
				if (i > 5 && i < 12)
				{
					enemyType = EnemyType.RedShield;
				}
				else if (i >= 12 && i < 18)
				{
					enemyType = EnemyType.Lava;
				}
				else if (i >= 18)
				{
					enemyType = EnemyType.Bull;
				}
				EnemyController enemy = App.CreateEnemy(enemyType);
				enemy.transform.position = new Vector3(i % 2 == 0 ? -13 : 13, enemy.transform.position.y, enemy.transform.position.z);
				Game.Instance.AddEnemy(enemy);
				yield return new WaitForSeconds(1.5f);
			}
		}
		// Polls every 0.25 s until the game reports at most one enemy.
		while (Game.Instance.GetEnemies().Length > 1)
		{
			yield return new WaitForSeconds(0.25f);
		}
	}

	private IEnumerator Hit()
	{
		_shieldParticleSystem.Stop();
		yield return new WaitForSeconds(0.5f);
		Shield = 0;
		float health = Health;
		float time = 0;
		bool shouldFall = false;
		while (time < 5)
		{
			time += Time.deltaTime;
			// Falls once damage taken since the window opened reaches 5% of MaxHealth; with
			// MaxHealth 1000 that is 50. Otherwise the window closes after 5 s.
			if ((health - Health) >= MaxHealth * 0.05f)
			{
				shouldFall = true;
				break;
			}
			yield return new WaitForEndOfFrame();
		}
		if (!shouldFall)
		{
			_shieldParticleSystem.Play();
			Shield = 100;
			yield break;
		}
		if (Health <= 0)
		{
			yield break;
		}
		_animator.SetTrigger("Fall Trigger");
		// _bloodAndShield sinks to local y -2 during the fall; it is raised again after standing.
		_bloodAndShield.DOLocalMoveY(-2, 0.5f);
		yield return new WaitForSeconds(10);
		// Stops if she was killed during the 10 s fall.
		if (Health <= 0)
		{
			yield break;
		}
		_animator.SetTrigger("Stand Trigger");
		Shield = 100;
		yield return new WaitForSeconds(1);
		_bloodAndShield.DOLocalMoveY(0, 0.5f);
		yield return new WaitForSeconds(0.5f);
		_shieldParticleSystem.Play();
	}
}
