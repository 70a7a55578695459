/*
 * Drives the player hero each frame: it reads keyboard and virtual gamepad input into key
 * properties, turns them into animator parameters (movement, attack, special, jump, shoot, charge
 * timers), and handles weapon switching, energy focus and pause. Upgrade levels loaded in Awake
 * feed the animator in Start and gate the charge-ready effects in Update. After base.Update,
 * Update forces vertical speed, clamps the position against nearby colliders and the side walls,
 * and tracks animator state changes for style scoring. LateUpdate picks a target and bends spine
 * and shoulders toward it while shooting; ShootLeft, ShootRight and the ShootAround coroutine then
 * damage that target. Incoming damage is scaled by difficulty and costs style points.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroController : BasePersonController
{
    /// <summary>
    /// Seconds an attack or shoot key must be held before the charge-ready sound and particles
    /// fire, compared against the animator's "Attack Time" and "Shoot Time" floats.
    /// </summary>
    private const float ChargeTime = 1.2f;

    public event System.Action<float> EnergyChange;

    [SerializeField]
    [Space(10.0f)]
    private bool _demoMode;
    [SerializeField]
    private Transform _spine;
    [SerializeField]
    private float _spineAngleOffset;
    [SerializeField]
    private Transform _leftShoulder;
    [SerializeField]
    private float _leftShoulderAngleOffset;
    [SerializeField]
    private Transform _rightShoulder;
    [SerializeField]
    private float _rightShoulderAngleOffset;
    [SerializeField]
    private Transform _x;

    [SerializeField]
    private ParticleSystem _leftMuzzleParticles;
    [SerializeField]
    private ParticleSystem _rightMuzzleParticles;
    [SerializeField]
    private ParticleSystem _shootHitParticles;
    [SerializeField]
    private ParticleSystem _shootKickbackParticles;

    [SerializeField]
    private AudioSource _shootAudio;
    [SerializeField]
    private AudioSource _shootHitAudio;
    [SerializeField]
    private AudioSource _shootKickbackAudio;

    [SerializeField]
    [Space(10.0f)]
    private AudioSource _energyReadyAudio;
    [SerializeField]
    private ParticleSystem[] _energyReadyParticles;
    [SerializeField]
    private FlyingHitElement[] _energyHitElements;
    [SerializeField]
    private ParticleSystem _shootEnergyReadyParticle;

    /// <summary>
    /// Skins grouped by SkinIndex: each entry holds one weapon renderer plus the other renderers
    /// that share that index.
    /// </summary>
    private readonly Dictionary<int, WeaponSkin> _skins = new Dictionary<int, WeaponSkin>();
    private float _energy;
    private bool _energyHolded;
    private bool _pauseHolded;
    private float _leftTime, _rightTime;
    private float _attackTime;
    private float _specialTime;
    private float _shootTime;
    private float _jumpTime;
    /// <summary>
    /// Vertical axis from the previous frame; weapon switching fires only when this is 0, so
    /// holding up or down switches once, not every frame.
    /// </summary>
    private float _lastVertical;
    /// <summary>
    /// Aim elevation in degrees from the spine to the target, 0 when there is no target.
    /// </summary>
    private float _angle;
    private float _minDistance;

    private bool _wasWeaponChanged;
    private WeaponSkin _currentSkin;

    private EnemyController[] _enemies;
    private EnemyController _targetEnemy;

    private VirtualGamepad _gamepad;

    /// <summary>
    /// Position captured in Start; demo mode pins the hero here in every ClampPosition call.
    /// </summary>
    private Vector3 _initPosition;
    private Vector3 _position;
    private float _positionVelocity;

    private Dictionary<string, int> _upgrades;

    private int _currentAnimation;
    private int _hitsInAnimation;
    /// <summary>
    /// Recent animator state hashes that produced a first hit, used to damp style points for
    /// repeated moves; trimmed to WeaponsCount * 3 + 4 entries.
    /// </summary>
    private readonly List<int> _hitAnimations = new List<int>(0);

    private Coroutine _shootAroundCoroutine;

    /// <summary>
    /// Radius of the probe circle ClampPosition places with its lowest point at the hero's
    /// position.
    /// </summary>
    [SerializeField]
    private float _collisionRadius = 1.5f;
    [SerializeField]
    private float _leftWall = -15.0f;
    [SerializeField]
    private float _rightWall = 15.0f;

    protected override void Awake()
    {
        // Inactive children are included so skins that are currently hidden are still registered.
        WeaponSkinItem[] skinItems = GetComponentsInChildren<WeaponSkinItem>(true);
        foreach (WeaponSkinItem skinItem in skinItems)
        {
            if (!_skins.ContainsKey(skinItem.SkinIndex))
            {
                _skins.Add(skinItem.SkinIndex, new WeaponSkin(skinItem.SkinIndex));
            }
            if (skinItem.IsWeapon)
            {
                _skins[skinItem.SkinIndex].Weapon = skinItem.GetComponent<SpriteRenderer>();
            }
            else
            {
                _skins[skinItem.SkinIndex].Others.Add(skinItem.GetComponent<SpriteRenderer>());
            }
        }
        // Looks up the skin for the current WeaponIndex, so that index must have at least one skin
        // item or the dictionary lookup throws.
        _currentSkin = _skins[WeaponIndex];

        _upgrades = App.LoadPlayerData().Upgrades;
        // Base health is 5 plus the life upgrade level, e.g. level 2 gives 7; the upgrade
        // dictionary must contain this key.
        Health = 5 + _upgrades[PlayerData.UpgradeLife];

        _x.gameObject.SetActive(false);

        base.Awake();
    }

    private void Start()
    {
        if (!_demoMode && Game.Instance != null)
        {
            _gamepad = Game.Instance.Gamepad;
        }

        IsKeysEnabled = true;

        if (_demoMode)
        {
            // Iterating a copy of the keys lets each value be overwritten without changing the
            // collection being enumerated. Health was already set in Awake from the saved life
            // upgrade, so demo mode does not raise it.
            List<string> updateKeys = new List<string>(_upgrades.Keys);
            foreach (string key in updateKeys)
            {
                _upgrades[key] = 10;
            }
        }

        // Every upgrade level is pushed to the animator once here; later changes to _upgrades are
        // not re-sent.
        _animator.SetInteger("Upgrade Gun Charge", _upgrades[PlayerData.UpgradeGunCharge]);
        _animator.SetInteger("Upgrade Standup", _upgrades[PlayerData.UpgradeStandup]);
        _animator.SetInteger("Upgrade Sword Charge", _upgrades[PlayerData.UpgradeSwordChargeAttack]);
        _animator.SetInteger("Upgrade Sword Attack", _upgrades[PlayerData.UpgradeSwordAttack]);
        _animator.SetInteger("Upgrade Sword Run Attack", _upgrades[PlayerData.UpgradeSwordRunAttack]);
        _animator.SetInteger("Upgrade Sword Special Attack", _upgrades[PlayerData.UpgradeSwordSpecialAttack]);
        _animator.SetInteger("Upgrade Sword Air Attack", _upgrades[PlayerData.UpgradeSwordAirAttack]);
        _animator.SetInteger("Upgrade Sword Air Special Attack", _upgrades[PlayerData.UpgradeSwordAirSpecialAttack]);
        _animator.SetInteger("Upgrade Hammer Charge", _upgrades[PlayerData.UpgradeHammerChargeAttack]);
        _animator.SetInteger("Upgrade Hammer Attack", _upgrades[PlayerData.UpgradeHammerAttack]);
        _animator.SetInteger("Upgrade Hammer Run Attack", _upgrades[PlayerData.UpgradeHammerRunAttack]);
        _animator.SetInteger("Upgrade Hammer Special Attack", _upgrades[PlayerData.UpgradeHammerSpecialAttack]);
        _animator.SetInteger("Upgrade Hammer Air Attack", _upgrades[PlayerData.UpgradeHammerAirAttack]);
        _animator.SetInteger("Upgrade Hammer Air Special Attack", _upgrades[PlayerData.UpgradeHammerAirSpecialAttack]);
        _animator.SetInteger("Upgrade Scythe Charge", _upgrades[PlayerData.UpgradeScytheChargeAttack]);
        _animator.SetInteger("Upgrade Scythe Attack", _upgrades[PlayerData.UpgradeScytheAttack]);
        _animator.SetInteger("Upgrade Scythe Run Attack", _upgrades[PlayerData.UpgradeScytheRunAttack]);
        _animator.SetInteger("Upgrade Scythe Special Attack", _upgrades[PlayerData.UpgradeScytheSpecialAttack]);
        _animator.SetInteger("Upgrade Scythe Air Attack", _upgrades[PlayerData.UpgradeScytheAirAttack]);
        _animator.SetInteger("Upgrade Scythe Air Special Attack", _upgrades[PlayerData.UpgradeScytheAirSpecialAttack]);

        _initPosition = transform.position;

        if (_gamepad != null)
        {
            _gamepad.SetWeaponIndex(WeaponIndex, App.CachedPlayerData.WeaponsCount);
        }

        // Re-assigning the current value raises EnergyChange so listeners start with the clamped
        // initial energy.
        Energy = _energy;
    }

    protected override void Update()
    {
        //Looped damages
        if (LoopedDamageIndex > 0 && !_x.gameObject.activeSelf)
        {
            _x.gameObject.SetActive(true);

            _x.DOScale(0.2f, 0.1f).SetRelative().SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        }
        else if (LoopedDamageIndex == 0 && _x.gameObject.activeSelf)
        {
            _x.gameObject.SetActive(false);

            DOTween.Kill(_x);
        }

        //Controls
        if (Health <= 0.0f)
        {
            base.Update();

            _animator.SetBool("Forward", false);
            _animator.SetBool("Attack", false);
            _animator.SetBool("Special", false);
            _animator.SetBool("Jump", false);
            _animator.SetBool("Shoot", false);
            _animator.ResetTrigger("Jump Trigger");

            ClampPosition();
            return;
        }

        // In demo mode input is not read, so the key properties keep whatever values were set from
        // outside through their public setters.
        if (!_demoMode)
        {
            LeftKey = Input.GetAxis("Horizontal") < 0.0f || (_gamepad != null && _gamepad.Left);
            RightKey = Input.GetAxis("Horizontal") > 0.0f || (_gamepad != null && _gamepad.Right);
            AttackKey = Input.GetAxis("Attack") > 0.0f || (_gamepad != null && _gamepad.Attack);
            SpecialKey = Input.GetAxis("Special") > 0.0f || (_gamepad != null && _gamepad.SpecialAttack);
            JumpKey = Input.GetAxis("Jump") > 0.0f || (_gamepad != null && _gamepad.Jump);
            ShootKey = Input.GetAxis("Fire") > 0.0f || (_gamepad != null && _gamepad.Shoot);
            // Edge detection: next weapon fires only on the frame the vertical input first becomes
            // positive, because _lastVertical still holds the previous frame's value.
            NextWeaponKey = (Input.GetAxis("Vertical") > 0.0f || (_gamepad != null && _gamepad.Up)) && _lastVertical == 0.0f;
            PrevWeaponKey = (Input.GetAxis("Vertical") < 0.0f || (_gamepad != null && _gamepad.Down)) && _lastVertical == 0.0f;
            EnergyKey = Input.GetAxis("Energy") > 0.0f || (_gamepad != null && _gamepad.Energy);
            PauseKey = Input.GetAxis("Pause") > 0.0f || (_gamepad != null && _gamepad.Pause) || Input.GetKey(KeyCode.Escape);

            _lastVertical = Input.GetAxis("Vertical");
            // Gamepad up or down overrides the axis reading so the gamepad also blocks repeats
            // until released.
            if (_gamepad != null && _gamepad.Up)
            {
                _lastVertical = 1.0f;
            }
            else if (_gamepad != null && _gamepad.Down)
            {
                _lastVertical = -1.0f;
            }

            _animator.SetBool("Attack State", IsAttackState);
            _animator.SetBool("Special State", IsSpecialState);
            _animator.SetBool("Air State", IsAirState);
            _animator.SetBool("Air Attack State", IsAirAttackState);
            _animator.SetBool("Shoot State", IsShootState);
        }

        // Disabling keys clears every key and the queued triggers, so presses made before the lock
        // cannot fire afterwards.
        if (!IsKeysEnabled)
        {
            LeftKey = false;
            RightKey = false;
            AttackKey = false;
            SpecialKey = false;
            JumpKey = false;
            ShootKey = false;
            NextWeaponKey = false;
            PrevWeaponKey = false;
            EnergyKey = false;
            PauseKey = false;

            _animator.ResetTrigger("Attack Trigger");
            _animator.ResetTrigger("Special Trigger");
            _animator.ResetTrigger("Shoot Trigger");
            _animator.ResetTrigger("Jump Trigger");
        }

        // Double tap: a left press while already facing left, within 0.25 s of the previous left
        // press, sets "2x Forward". The timestamp updates on each press that happens while
        // "Forward" is false, so holding the key does not re-trigger.
        if (LeftKey && !RightKey && !_animator.GetBool("Forward"))
        {
            if (!IsRight)
            {
                if (Time.realtimeSinceStartup - _leftTime < 0.25f)
                {
                    _animator.SetTrigger("2x Forward");
                }
            }
            _leftTime = Time.realtimeSinceStartup;
        }

        if (RightKey && !LeftKey && !_animator.GetBool("Forward"))
        {
            if (IsRight)
            {
                if (Time.realtimeSinceStartup - _rightTime < 0.25f)
                {
                    _animator.SetTrigger("2x Forward");
                }
            }
            _rightTime = Time.realtimeSinceStartup;
        }

        // Movement
        if (LeftKey && !RightKey)
        {
            // Facing changes only in a stand state; otherwise the key is ignored for turning and
            // the check below clears "Forward".
            if (IsRight && IsStandState)
            {
                IsRight = false;
            }
            _animator.SetBool("Forward", true);
        }
        else if (!LeftKey && RightKey)
        {
            if (!IsRight && IsStandState)
            {
                IsRight = true;
            }
            _animator.SetBool("Forward", true);
        }
        else
        {
            _animator.SetBool("Forward", false);
        }

        // Pressing toward the side the hero is not facing never moves it forward.
        if (LeftKey && IsRight || RightKey && !IsRight)
        {
            _animator.SetBool("Forward", false);
        }

        // Attack
        if (AttackKey && !_animator.GetBool("Attack"))
        {
            _animator.SetTrigger("Attack Trigger");

            _attackTime = Time.realtimeSinceStartup;
        }
        _animator.SetBool("Attack", AttackKey);

        // A running shoot charge cancels the attack charge; the shoot section below cancels the
        // shoot timer when an attack charge is running.
        if (_shootTime > 0.0f)
        {
            _attackTime = 0.0f;
        }

        // Feeds seconds held, or 0 when idle; e.g. pressed at 10.0 and now 11.3 gives 1.3, which
        // is over ChargeTime.
        _animator.SetFloat("Attack Time", _attackTime == 0.0f ? 0.0f : Time.realtimeSinceStartup - _attackTime);

        // Only weapon indices 0, 1 and 2 map to a charge upgrade; any other index leaves charging
        // disabled.
        bool chargeAttackReady = false;
        if (WeaponIndex == 0)
        {
            chargeAttackReady = _upgrades[PlayerData.UpgradeSwordChargeAttack] > 0;
        }
        else if (WeaponIndex == 1)
        {
            chargeAttackReady = _upgrades[PlayerData.UpgradeHammerChargeAttack] > 0;
        }
        else if (WeaponIndex == 2)
        {
            chargeAttackReady = _upgrades[PlayerData.UpgradeScytheChargeAttack] > 0;
        }

        // Fires once per charge: the particle object's activeSelf flag guards against repeating
        // the sound and the delayed vibration every frame.
        if (_animator.GetFloat("Attack Time") > ChargeTime && !_energyReadyParticles[WeaponIndex].gameObject.activeSelf && chargeAttackReady)
        {
            _energyReadyAudio.Play();
            _energyReadyParticles[WeaponIndex].gameObject.SetActive(true);

            if (Game.Instance != null)
            {
                Game.Instance.Invoke(() => App.Vibrate(10L), 0.1f);
            }
        }
        if (_attackTime > 0.0f)
        {
            // Releasing the key or getting hit ends the charge and hides the ready particles.
            if (!AttackKey || IsHitState)
            {
                _attackTime = 0.0f;

                _energyReadyParticles[WeaponIndex].gameObject.SetActive(false);
            }
        }

        // Special
        if (SpecialKey && !_animator.GetBool("Special"))
        {
            _animator.SetTrigger("Special Trigger");

            // A second special press within 0.2 s of the previous one also sets "2x Special".
            if (Time.realtimeSinceStartup - _specialTime < 0.2f)
            {
                _animator.SetTrigger("2x Special");
            }

            _specialTime = Time.realtimeSinceStartup;
        }
        _animator.SetBool("Special", SpecialKey);

        // Jump
        if (JumpKey && !_animator.GetBool("Jump"))
        {
            _animator.SetTrigger("Jump Trigger");

            // A second jump press within 0.2 s of the previous one also sets "2x Jump".
            if (Time.realtimeSinceStartup - _jumpTime < 0.2f)
            {
                _animator.SetTrigger("2x Jump");
            }

            _jumpTime = Time.realtimeSinceStartup;
        }
        _animator.SetBool("Jump", JumpKey);

        if (InAir)
        {
            // While airborne below a height of 2.5 a pending shoot trigger is discarded.
            if (transform.position.y < 2.5f)
            {
                _animator.ResetTrigger("Shoot Trigger");
            }
        }

        // Shoot
        if (ShootKey && !_animator.GetBool("Shoot"))
        {
            _animator.SetTrigger("Shoot Trigger");

            _shootTime = Time.realtimeSinceStartup;
        }
        _animator.SetBool("Shoot", ShootKey);

        if (_attackTime > 0.0f)
        {
            _shootTime = 0.0f;
        }

        _animator.SetFloat("Shoot Time", _shootTime == 0.0f ? 0.0f : Time.realtimeSinceStartup - _shootTime);

        // Same once-only charge-ready effect as for attacks, gated by the gun charge upgrade and
        // using the single shoot particle.
        if (_animator.GetFloat("Shoot Time") > ChargeTime && !_shootEnergyReadyParticle.gameObject.activeSelf && _upgrades[PlayerData.UpgradeGunCharge] > 0)
        {
            _energyReadyAudio.Play();
            _shootEnergyReadyParticle.gameObject.SetActive(true);

            if (Game.Instance != null)
            {
                Game.Instance.Invoke(() => App.Vibrate(10L), 0.1f);
            }
        }
        if (_shootTime > 0.0f)
        {
            if (!ShootKey || IsHitState)
            {
                _shootTime = 0.0f;

                _shootEnergyReadyParticle.gameObject.SetActive(false);
            }
        }

        // Weapon switch
        if (NextWeaponKey && !IsEnergyState && LoopedDamageIndex == 0 && !IsAnimatedDamage())
        {
            NextWeapon();
        }
        else if (PrevWeaponKey && !IsEnergyState && LoopedDamageIndex == 0 && !IsAnimatedDamage())
        {
            PrevWeapon();
        }

        // Energy
        if (EnergyKey && !_energyHolded && Game.Instance != null)
        {
            Game.Instance.SwitchEnergyFocus();
        }
        _energyHolded = EnergyKey;

        // Pause
        if (PauseKey && !_pauseHolded && Game.Instance != null)
        {
            Game.Instance.Pause();
        }
        _pauseHolded = PauseKey;

        base.Update();

        //Properties
        if (_wasWeaponChanged && !IsAttackState && !IsSpecialState && !IsAirAttackState)
        {
            _wasWeaponChanged = false;
            _animator.SetInteger("Skin Index", _currentSkin.Index);
        }

        // Overwrites the vertical speed left by base.Update: held at 0 during air attacks and set
        // to -0.75 while shooting in the air.
        if (IsAirAttackState)
        {
            _ySpeed = 0.0f;
        }
        else if (IsShootState && InAir)
        {
            _ySpeed = -0.75f;
        }

        ClampPosition();
        UpdateStyle();
    }

    protected override void LateUpdate()
    {
        base.LateUpdate();

        // Aiming runs only in a shoot state and when not blocked from outside; otherwise the last
        // target and bone angles are left as they are.
        if (!IsShootState || IsAimingBlocked)
        {
            return;
        }
        _targetEnemy = null;
        _enemies = Game.Instance != null ? Game.Instance.GetEnemies() : new EnemyController[0];

        // Searches up to 30 units for the nearest live, active enemy on the side the hero faces.
        _minDistance = 30.0f;
        float distance = 0.0f;
        for (int i = 0; i < _enemies.Length; i++)
        {
            EnemyController enemy = _enemies[i];

            if (!enemy.gameObject.activeSelf || enemy.Health <= 0.0f)
            {
                continue;
            }

            if (IsRight && enemy.transform.position.x < transform.position.x ||
                !IsRight && enemy.transform.position.x > transform.position.x)
            {
                continue;
            }

            distance = Vector2.Distance(enemy.transform.position, transform.position);
            if (enemy.IsFlying)
            {
                // Flying enemies count as closer: distance is multiplied by 0.1 in the air or 0.3
                // on the ground, e.g. a flier 20 units away on the ground scores 6 and beats a
                // ground enemy at 10.
                distance *= InAir ? 0.1f : 0.3f;
            }
            if (distance > _minDistance)
            {
                continue;
            }
            _minDistance = distance;
            _targetEnemy = enemy;
        }

        _angle = 0.0f;
        if (_targetEnemy != null)
        {
            // Elevation is aimed at 60% of the target's pelvis height above its position; the
            // absolute x difference keeps the angle on the facing side, and the radians are
            // converted to degrees.
            _angle = Mathf.Atan2(_targetEnemy.transform.position.y + _targetEnemy.PelvisHeight * 0.6f - _spine.position.y, Mathf.Abs(_targetEnemy.transform.position.x - _spine.position.x)) / Mathf.PI * 180.0f;
        }

        // With no target, or one exactly level, two horizontal 15-unit raycasts 0.5 above and
        // below the spine look for an enemy; these set only the target and leave the angle at 0.
        if (_angle == 0.0f)
        {
            RaycastHit hit;
            if (Physics.Raycast(new Ray(_spine.position + Vector3.up * 0.5f, IsRight ? Vector3.right : Vector3.left), out hit, 15.0f))
            {
                _targetEnemy = hit.transform.GetComponentInParent<EnemyController>();
            }
            else if (Physics.Raycast(new Ray(_spine.position - Vector3.up * 0.5f, IsRight ? Vector3.right : Vector3.left), out hit, 15.0f))
            {
                _targetEnemy = hit.transform.GetComponentInParent<EnemyController>();
            }
        }

        // The spine turns by half the angle, the left shoulder by the full angle and the right
        // shoulder by its negative, each added to its own offset.
        _spine.eulerAngles = new Vector3(_spine.eulerAngles.x, _spine.eulerAngles.y, _spineAngleOffset + _angle * 0.5f);
        _leftShoulder.eulerAngles = new Vector3(_leftShoulder.eulerAngles.x, _leftShoulder.eulerAngles.y, _leftShoulderAngleOffset + _angle);
        _rightShoulder.eulerAngles = new Vector3(_rightShoulder.eulerAngles.x, _rightShoulder.eulerAngles.y, _rightShoulderAngleOffset - _angle);
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.cyan;
        // Draws the same circle ClampPosition uses for collider pushing.
        Gizmos.DrawWireSphere(transform.position + new Vector3(0.0f, _collisionRadius), _collisionRadius);
    }

    public float Energy
    {
        get
        {
            return _energy;
        }
        set
        {
            // Energy is kept in 0..1, e.g. 1.3 is stored as 1; EnergyChange is raised on every
            // set, even when the value does not change.
            _energy = Mathf.Clamp01(value);

            if (EnergyChange != null)
            {
                EnergyChange(_energy);
            }
        }
    }

    public bool IsKeysEnabled { get; set; }
    public bool IsAttackState
    {
        get
        {
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Attack State");
        }
    }
    public bool IsSpecialState
    {
        get
        {
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Special State");
        }
    }
    public bool IsAirState
    {
        get
        {
            // Requires both the animator tag and a height above 2.5, the same threshold Update
            // uses for discarding low shoot triggers.
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Air State") &&
                transform.position.y > 2.5f;
        }
    }
    public bool IsAirAttackState
    {
        get
        {
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Air Attack State");
        }
    }
    public bool IsShootState
    {
        get
        {
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Shoot State");
        }
    }
    public bool IsEnergyState
    {
        get
        {
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Energy State");
        }
    }
    public bool IsHitState
    {
        get
        {
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Hit State");
        }
    }
    public bool LeftKey { get; set; }
    public bool RightKey { get; set; }
    public bool UpKey { get; set; }
    public bool DownKey { get; set; }
    public bool AttackKey { get; set; }
    public bool SpecialKey { get; set; }
    public bool JumpKey { get; set; }
    public bool ShootKey { get; set; }
    public bool NextWeaponKey { get; set; }
    public bool PrevWeaponKey { get; set; }
    public bool EnergyKey { get; set; }
    public bool PauseKey { get; set; }
    public int WeaponIndex { get; private set; }
    public float LeftWall
    {
        get
        {
            return _leftWall;
        }
        set
        {
            _leftWall = value;
        }
    }
    public float RightWall
    {
        get
        {
            return _rightWall;
        }
        set
        {
            _rightWall = value;
        }
    }
    public bool IsAimingBlocked { get; set; }

    public override DamageResult Damage(float damage, Vector2 push, bool groundBounce, bool isRightAttack, int weaponIndex = -1)
    {
        // A sleeping hero takes no damage and reports Block.
        if (IsSleep)
        {
            return DamageResult.Block;
        }

        // Being hit stops a running ShootAround volley.
        if (_shootAroundCoroutine != null)
        {
            StopCoroutine(_shootAroundCoroutine);
        }

        // Each hit costs 10 style points and clears the combo.
        if (Game.Instance != null)
        {
            Game.Instance.StyleCalculator.AddPoints(-10.0f);
            Game.Instance.StyleCalculator.ClearCombo();
        }

        // Normal leaves damage as is, Hard doubles it, and any other difficulty halves it; e.g. 2
        // damage on Hard becomes 4.
        float difficultyModifier = 0.5f;
        if (App.CurrentDifficulty == App.Difficulty.Normal)
        {
            difficultyModifier = 1.0f;
        }
        else if (App.CurrentDifficulty == App.Difficulty.Hard)
        {
            difficultyModifier = 2.0f;
        }

        return base.Damage(damage * difficultyModifier, push, groundBounce, isRightAttack, weaponIndex);
    }

    public override void Heal(float amount)
    {
        base.Heal(amount);

        // Healing restores normal animation speed after Death halved it.
        _animator.speed = 1.0f;
    }

    public void ShootLeft()
    {
        // The muzzle particles are flipped to match facing before playing; the shot itself hits
        // the target chosen in LateUpdate.
        App.FlipParticles(_leftMuzzleParticles, IsRight);
        _leftMuzzleParticles.Play();

        if (_shootAudio != null)
        {
            _shootAudio.PlayOneShot(_shootAudio.clip);
        }

        Shoot();
    }

    public void ShootRight()
    {
        App.FlipParticles(_rightMuzzleParticles, IsRight);
        _rightMuzzleParticles.Play();

        if (_shootAudio != null)
        {
            _shootAudio.PlayOneShot(_shootAudio.clip);
        }

        Shoot();
    }

    public void LaunchEnergy(int weapon)
    {
        if (!_demoMode)
        {
            App.ReportAchievement(AchievementType.EnergyAttacks, 1, true);
        }

        // The weapon index is clamped into the array, e.g. 5 with three elements launches element
        // 2.
        _energyHitElements[Mathf.Clamp(weapon, 0, _energyHitElements.Length - 1)].Launch();
    }

    public void SetWeapon(int index)
    {
        _wasWeaponChanged = true;
        WeaponIndex = index;
        // Clamped to the number of skins, while NextWeapon and PrevWeapon wrap using the player's
        // weapon count.
        WeaponIndex = Mathf.Clamp(WeaponIndex, 0, _skins.Count - 1);
        SetWeapon();
    }

    public void NextWeapon()
    {
        _wasWeaponChanged = true;
        WeaponIndex++;
        // Wraps past the last owned weapon back to 0; PrevWeapon wraps the other way to
        // WeaponsCount - 1.
        if (WeaponIndex >= App.CachedPlayerData.WeaponsCount)
        {
            WeaponIndex = 0;
        }
        SetWeapon();
    }

    public void PrevWeapon()
    {
        _wasWeaponChanged = true;
        WeaponIndex--;
        if (WeaponIndex < 0)
        {
            WeaponIndex = App.CachedPlayerData.WeaponsCount - 1;
        }
        SetWeapon();
    }

    public void SetHitStylePoints(float damage, int weaponIndex)
    {
        if (Game.Instance == null)
        {
            return;
        }

        int stateHash = _animator.GetCurrentAnimatorStateInfo(0).fullPathHash;

        // Only the first hit of each animator state adds its hash, since UpdateStyle resets
        // _hitsInAnimation when the state changes.
        if (_hitsInAnimation == 0)
        {
            _hitAnimations.Add(stateHash);
        }
        if (_hitAnimations.Count > App.CachedPlayerData.WeaponsCount * 3 + 4)
        {
            _hitAnimations.RemoveAt(0);
        }

        // Points are divided by how often this state appears in the recent history, so repeating
        // the same move earns less; e.g. a state listed 3 times turns 6 into 2.
        int hitsInAnimation = 0;
        foreach (int animationHash in _hitAnimations)
        {
            if (animationHash == stateHash)
            {
                hitsInAnimation++;
            }
        }
        if (hitsInAnimation > 0)
        {
            damage *= 1.0f / hitsInAnimation;
        }

        // Weapon 1 multiplies by 1.2 and weapon 2 by 1.85; gun shots pass -1 and get no
        // multiplier.
        if (weaponIndex == 1)
        {
            damage *= 1.2f;
        }
        else if (weaponIndex == 2)
        {
            damage *= 1.85f;
        }

        _hitsInAnimation++;
        // Later hits in the same state earn less: with 2.4 pending and this the second hit, 1.2
        // points are added.
        Game.Instance.StyleCalculator.AddPoints(damage / _hitsInAnimation);
        Game.Instance.StyleCalculator.AddCombo();
    }

    private void Shoot(float damage = 0.25f)
    {
        // With no target the shot only shows its muzzle effect and sound, already played by the
        // caller.
        if (_targetEnemy == null)
        {
            return;
        }

        // The push direction comes from the enemy's own facing, not the hero's.
        DamageResult result = _targetEnemy.Damage(damage, Vector2.zero, false, !_targetEnemy.IsRight);

        // A Kickback result gives no style points and plays the kickback particles and sound
        // instead of the hit ones.
        if (result != DamageResult.Kickback)
        {
            // Style points are six times the shot damage, e.g. 0.25 gives 1.5.
            SetHitStylePoints(damage * 6.0f, -1);

            // Effects appear near the target's pelvis with a small random offset, at z -1; the hit
            // sound is moved there with a slightly random pitch.
            _shootHitParticles.transform.position = _targetEnemy.Pelvis.position + new Vector3(Random.Range(-0.25f, 0.25f), Random.Range(0.0f, 0.5f), -1.0f);
            App.FlipParticles(_shootHitParticles, IsRight);
            _shootHitParticles.Play();

            _shootHitAudio.transform.position = _shootHitParticles.transform.position;
            _shootHitAudio.pitch = Random.Range(0.9f, 1.1f);
            _shootHitAudio.PlayOneShot(_shootHitAudio.clip);
        }
        else
        {
            _shootKickbackParticles.transform.position = _targetEnemy.Pelvis.position + new Vector3(Random.Range(-0.25f, 0.25f), Random.Range(0.0f, 0.5f), -1.0f);
            App.FlipParticles(_shootKickbackParticles, IsRight);
            _shootKickbackParticles.Play();

            _shootKickbackAudio.transform.position = _shootKickbackParticles.transform.position;
            _shootKickbackAudio.pitch = Random.Range(0.9f, 1.1f);
            _shootKickbackAudio.PlayOneShot(_shootKickbackAudio.clip);
        }
    }

    private void SetWeapon()
    {
        // Hides the old skin before showing the new one, so only one weapon's renderers are
        // visible, and tells the gamepad the new index.
        _currentSkin.Hide();
        _currentSkin = _skins[WeaponIndex];
        _currentSkin.Show();

        if (_gamepad != null)
        {
            _gamepad.SetWeaponIndex(WeaponIndex, App.CachedPlayerData.WeaponsCount);
        }
    }

    private void ClampPosition()
    {
        _position = transform.position;

        // The probe circle sits with its lowest point at the hero's position; when a collider
        // overlaps it, x is smoothed over about 0.025 s toward the side of that collider the hero
        // is already on, one radius beyond its bounds.
        Collider2D nearestCollider = Physics2D.OverlapCircle(_position + new Vector3(0.0f, _collisionRadius), _collisionRadius);
        if (nearestCollider != null)
        {
            if (_position.x < nearestCollider.bounds.center.x)
            {
                _position.x = Mathf.SmoothDamp(_position.x, nearestCollider.bounds.min.x - _collisionRadius, ref _positionVelocity, 0.025f);
            }
            else
            {
                _position.x = Mathf.SmoothDamp(_position.x, nearestCollider.bounds.max.x + _collisionRadius, ref _positionVelocity, 0.025f);
            }
        }

        // Demo mode overrides everything and keeps the hero at its start position; otherwise x is
        // clamped between the walls.
        if (_demoMode)
        {
            _position = _initPosition;
        }
        else
        {
            _position.x = Mathf.Clamp(_position.x, _leftWall, _rightWall);
        }

        transform.position = _position;
    }

    private void UpdateStyle()
    {
        int stateHash = _animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
        // A new animator state restarts the per-state hit count used by SetHitStylePoints.
        if (stateHash != _currentAnimation)
        {
            _currentAnimation = stateHash;

            _hitsInAnimation = 0;
        }
    }

    protected override void Death()
    {
        // Health is forced to -1 so the dead branch of Update takes over, and the animator runs at
        // half speed until Heal resets it.
        Health = -1.0f;
        _animator.speed = 0.5f;
    }

    private void ChargeShoot()
    {
        if (!_demoMode)
        {
            App.ReportAchievement(AchievementType.EnergyAttacks, 1, true);
        }

        // Restarting replaces any volley already running, so only one ShootAround runs at a time.
        if (_shootAroundCoroutine != null)
        {
            StopCoroutine(_shootAroundCoroutine);
        }
        _shootAroundCoroutine = StartCoroutine(ShootAround());
    }

    private IEnumerator ShootAround()
    {
        EnemyController[] enemies = Game.Instance != null ? Game.Instance.GetEnemies() : new EnemyController[0];

        // When the game reports no enemies, every Tentacle in the scene is targeted instead.
        if (enemies.Length == 0 && Game.Instance != null)
        {
            Tentacle[] tentacles = FindObjectsOfType<Tentacle>();
            enemies = new EnemyController[tentacles.Length];
            for (int i = 0; i < tentacles.Length; i++)
            {
                enemies[i] = tentacles[i];
            }
        }

        // Fires 16 shots cycling through four regions around the hero: right below height 2, right
        // at or above 2, left at or above 2, left below 2, each time picking the nearest live
        // enemy within 20 units in that region.
        for (int totalHits = 0; totalHits < 16; totalHits++)
        {
            float minDistance = 20.0f;
            _targetEnemy = null;
            for (int i = 0; i < enemies.Length; i++)
            {
                EnemyController enemy = enemies[i];

                if (!enemy.gameObject.activeSelf || enemy.Health <= 0.0f)
                {
                    continue;
                }

                float distance = Vector2.Distance(enemy.transform.position, transform.position);
                switch (totalHits % 4)
                {
                    case 0:
                        if (distance < minDistance && enemy.transform.position.x > transform.position.x && enemy.transform.position.y < 2.0f)
                        {
                            minDistance = distance;
                            _targetEnemy = enemy;
                        }
                        break;
                    case 1:
                        if (distance < minDistance && enemy.transform.position.x > transform.position.x && enemy.transform.position.y >= 2.0f)
                        {
                            minDistance = distance;
                            _targetEnemy = enemy;
                        }
                        break;
                    case 2:
                        if (distance < minDistance && enemy.transform.position.x < transform.position.x && enemy.transform.position.y >= 2.0f)
                        {
                            minDistance = distance;
                            _targetEnemy = enemy;
                        }
                        break;
                    case 3:
                        if (distance < minDistance && enemy.transform.position.x < transform.position.x && enemy.transform.position.y < 2.0f)
                        {
                            minDistance = distance;
                            _targetEnemy = enemy;
                        }
                        break;
                }
            }

            // Even shots use the left muzzle and odd shots the right; a region with no enemy still
            // plays muzzle and sound but deals no damage.
            if (totalHits % 2 == 0)
            {
                App.FlipParticles(_leftMuzzleParticles, IsRight);
                _leftMuzzleParticles.Play();
            }
            else
            {
                App.FlipParticles(_rightMuzzleParticles, IsRight);
                _rightMuzzleParticles.Play();
            }

            if (_shootAudio != null)
            {
                _shootAudio.PlayOneShot(_shootAudio.clip, 0.5f);
            }

            Shoot(0.5f);
            // WaitForSeconds counts scaled time, so multiplying by timeScale keeps about 0.032
            // real seconds between shots, stretched by a slow animator; at speed 0.5 it becomes
            // 0.064.
            yield return new WaitForSeconds(0.032f * Time.timeScale / _animator.speed);
        }
    }
}
