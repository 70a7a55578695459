/*
 * Drives an enemy: Awake can jitter its tuning values, Start scales health and shield by
 * difficulty and starts an endless coroutine loop, and Update picks the target each frame before
 * the base update runs. The loop reruns ProcessLogic after each pass, and each pass makes one
 * decision: stay idle, approach, back off or attack. ProcessLogic reads _target, which Update
 * keeps rewriting, so the target can change between the yields of one pass. Subclasses change
 * behaviour by overriding ProcessLogic and Death while reusing this loop and the targeting.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class EnemyController : BasePersonController
{
    [SerializeField] protected float _flyingHeight = 0f;
    [SerializeField] protected float _minDistance = 0f;
    [SerializeField] protected float _attackMinDelay = 0f;
    /// <summary>
    /// When set, the enemy always targets the hero, and a pass is skipped while IsLoopedAttack is
    /// true.
    /// </summary>
    [SerializeField] protected bool _hasLoopedAtack = false;

    [Space(10f)]
    [SerializeField] protected bool _randomValues = true;
    [SerializeField] protected float _attackRange = 3f;
    [SerializeField] protected float _attackMaxDelay = 1f;
    [SerializeField] protected float _afterAttackDelay = 1f;

    private BasePersonController _hero;
    private BasePersonController _antena;
    protected BasePersonController _target;
    protected float _targetDistance;

    /// <summary>
    /// A positive _flyingHeight marks a flyer: Start places it at that height and Update zeroes its
    /// vertical speed every frame.
    /// </summary>
    public bool IsFlying { get { return _flyingHeight > 0f; } }

    protected override void Awake()
    {
        base.Awake();
        if (!_randomValues) return;
        _standUpDelay *= Random.Range(0.8f, 1.2f);
        // One shared factor keeps the ratio of attack range to minimum distance; for example, 3
        // and 1 become 3.3 and 1.1 at a factor of 1.1.
        float rnd = Random.Range(0.8f, 1.2f);
        _attackRange *= rnd;
        _minDistance *= rnd;
        _flyingHeight *= Random.Range(0.9f, 1.1f);
        _animator.speed = Random.Range(0.9f, 1.1f);
    }

    protected virtual void Start()
    {
        if (App.CurrentDifficulty == App.Difficulty.Easy)
        {
            Health *= 0.5f;
            Shield *= 0.5f;
        }
        else if (App.CurrentDifficulty == App.Difficulty.Hard)
        {
            Health *= 2f;
            Shield *= 2f;
        }
        // MaxHealth is taken after difficulty scaling, so on Easy a 100-health enemy counts 50 as
        // full health.
        MaxHealth = Health;

        _hero = Game.Instance.Hero;
        _antena = Game.Instance.Antena;
        if (_flyingHeight > 0)
        {
            transform.position = new Vector3(transform.position.x, _flyingHeight, transform.position.z);
        }

        StartCoroutine(DoLogic());
    }

    protected override void Update()
    {
        if (IsFlying) _ySpeed = 0f;
        if (_hero != null)
            if (_antena == null || _hasLoopedAtack)
            {
                _target = _hero;
            }
            else
            {
                // Picks whichever of hero and antenna is closer along x; on a tie the antenna is
                // chosen.
                _target = Mathf.Abs(transform.position.x - _hero.transform.position.x) < Mathf.Abs(transform.position.x - _antena.transform.position.x) ? _hero : _antena;
            }
        base.Update();
    }

    public override DamageResult Damage(float damage, Vector2 push, bool groundBounce, bool isRightAttack, int weaponIndex = -1)
    {
        switch (weaponIndex)
        {
            case -1:
                // Each upgrade level adds 25% of the incoming damage: level 2 turns 10 into 15.
                // Gun hits use the default index -1, and indices outside -1..2 pass unchanged.
                damage += App.CachedPlayerData.Upgrades[PlayerData.UpgradeGunDamage] * damage * 0.25f;
                break;
            case 0:
                damage += App.CachedPlayerData.Upgrades[PlayerData.UpgradeSwordDamage] * damage * 0.25f;
                break;
            case 1:
                damage += App.CachedPlayerData.Upgrades[PlayerData.UpgradeHammerDamage] * damage * 0.25f;
                break;
            case 2:
                damage += App.CachedPlayerData.Upgrades[PlayerData.UpgradeScytheDamage] * damage * 0.25f;
                break;
        }
        return base.Damage(damage, push, groundBounce, isRightAttack, weaponIndex);
    }

    protected override void Death()
    {
        base.Death();
        Game.Instance.RemoveEnemy(this);
    }

    protected virtual IEnumerator ProcessLogic()
    {
        // If any of these holds, the pass ends with Forward cleared and DoLogic starts a new pass.
        if (_target == null || _target.Health <= 0f || !_target.gameObject.activeSelf || Health < 0f || (_hasLoopedAtack && IsLoopedAttack) || Game.Instance.DialogPanel.IsDialog || Game.Instance.GameOver)
        {
            _animator.SetBool("Forward", false);
            yield break;
        }

        if (!IsStandState) yield break;

        _targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
        // Too far: the enemy faces the target and walks toward it, rechecking after 0.1 s.
        if (_targetDistance > _attackRange)
        {
            IsRight = _target.transform.position.x > transform.position.x;
            _animator.SetBool("Forward", true);
            yield return new WaitForSeconds(0.1f);
            yield break;
        }

        // Too close: the enemy faces away and walks off for a full second before rechecking.
        if (_targetDistance < _minDistance)
        {
            IsRight = _target.transform.position.x < transform.position.x;
            _animator.SetBool("Forward", true);
            yield return new WaitForSeconds(1f);
            yield break;
        }

        _animator.SetBool("Forward", false);

        if (IsStandState)
        {
            IsRight = _target.transform.position.x > transform.position.x;
        }

        // A random wait comes before the attack, so the conditions below are checked again because
        // the target may have moved, jumped or been caught meanwhile.
        yield return new WaitForSeconds(Random.Range(_attackMinDelay, _attackMaxDelay));

        if (_target.LoopedDamageIndex > 0) yield break;
        // Ground enemies skip an airborne target; flyers still attack it.
        if (!IsFlying && _target.InAir) yield break;
        if (_target.IsSleep) yield break;

        _targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
        if (_targetDistance > _attackRange || _targetDistance < _minDistance) yield break;

        if (IsStandState)
        {
            IsRight = _target.transform.position.x > transform.position.x;
        }

        if (IsStandState && Health > 0)
        {
            _animator.SetTrigger("Attack Trigger");
        }

        // Pause after triggering the attack before the next pass begins.
        yield return new WaitForSeconds(_afterAttackDelay);
    }

    private IEnumerator DoLogic()
    {
        while (true)
        {
            // Each pass finishes before the next starts, so passes never overlap.
            yield return StartCoroutine(ProcessLogic());
        }
    }
}
