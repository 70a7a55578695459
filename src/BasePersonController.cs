/*
 * Base for animated fighters: it holds health and shield, turns hits into knockback, juggling,
 * stun and death, and keeps an Animator's parameters in step with that state. Damage decides
 * whether a hit is deflected, absorbed by the shield or taken as health loss, then picks a
 * reaction trigger and sets the horizontal and vertical speeds that Update integrates each frame
 * with friction, gravity and ground clamping. DOTween moves on the transform take over the height
 * while _ySpeedLocked is set. Update also runs the looped-damage hold, the sleep-then-get-up timer
 * and death, and LateUpdate pins the shadow to the ground.
 */
using System;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(Animator))]
public abstract class BasePersonController : MonoBehaviour {

    #region Variables

    /// <summary>
    /// Raised with the new health after a health hit and after every heal; hits absorbed by the
    /// shield do not raise it.
    /// </summary>
    public event Action<float> HealthChange;

    private Vector3 _shadowScale;
    private Color _shadowColor;
    /// <summary>
    /// The shadow colour with zero alpha; LateUpdate fades toward it as the pelvis rises. These
    /// three values are only captured when a shadow is assigned.
    /// </summary>
    private Color _shadowColorAlpha;

    /// <summary>
    /// Seconds spent in a state tagged Sleep. After a get-up it is set to -100 so the stand-up
    /// threshold is not crossed again while the Sleep tag lingers; leaving Sleep resets it to 0.
    /// </summary>
    private float _sleepTime;
    /// <summary>
    /// Set by the hard-hit branches of Damage and cleared by Update only after a get-up has reached
    /// a stand state with no lift-up tween playing.
    /// </summary>
    private bool _stunned;

    /// <summary>
    /// Refreshed every Update from the Hit Air tag; while true, gravity is not applied.
    /// </summary>
    private bool _hitAir;
    /// <summary>
    /// While set, a fall may go below zero down to -PelvisHeight, where Update bounces the person
    /// back up instead of clamping to the ground.
    /// </summary>
    private bool _groundBounce;
    /// <summary>
    /// True while a DOTween vertical move owns the height, so Update skips gravity.
    /// </summary>
    private bool _ySpeedLocked;
    private bool _block;

    // Looped Damage //
    private int _loopedDamageIndex;

    // Animated Damage //
    private bool _animatedDamage;

    /// <summary>
    /// The other person passed to LoopedDamage; its Looped Attack flag is cleared when this hold
    /// ends.
    /// </summary>
    private BasePersonController _loopedDamagePerson;
    /// <summary>
    /// Rise tween from a lift-up hit; Update will not clear the stun while it plays.
    /// </summary>
    private Tweener _liftUpTween;

    /// <summary>
    /// Set when Get Up fires. Update reads it before clearing it in the same frame, so the stun can
    /// only be released on the first stand-state frame after a get-up.
    /// </summary>
    private bool _wasGetUp;

    /// <summary>
    /// Speeds in world units per second applied by Update; _xSpeed decays by drag and _ySpeed by
    /// gravity.
    /// </summary>
    protected float _xSpeed;
    protected float _ySpeed;

    protected Animator _animator;

    [SerializeField]
    private bool _isPlayer;
    [SerializeField]
    private SpriteRenderer _shadow;
    [SerializeField]
    private Transform _pelvis;

    [SerializeField]
    private ParticleSystem _bloodParticles;
    [SerializeField]
    private ParticleSystem _bloodSmallParticles;
    [SerializeField]
    private ParticleSystem _groundBounceParticles;
    [SerializeField]
    private ParticleSystem _healParticles;
    [SerializeField]
    private ParticleSystem _deathParticles;
    [SerializeField]
    private AudioSource _deathSound;
    [SerializeField]
    [Space(10f)]
    private int _sortingOrder;
    [SerializeField]
    private bool _decreasingSortingOrder;
    /// <summary>
    /// Starting health, copied to MaxHealth in Awake. At run time 0 means down (death happens at
    /// the next stand-up check) and -1 means Death has already run.
    /// </summary>
    [SerializeField]
    private float _health = 100;
    [SerializeField]
    private bool _canBeHitWhenDead = true;
    /// <summary>
    /// -1 lets every weapon hurt. Otherwise only this weapon index gets through, or with
    /// _reverseAttackedWeaponIndex every index but this one; the rest get Kickback while no shield
    /// is up.
    /// </summary>
    [SerializeField]
    private int _attackedWeaponIndex = -1;
    [SerializeField]
    private bool _reverseAttackedWeaponIndex;
    [SerializeField]
    protected GameObject _shieldObject;
    [SerializeField]
    private float _shield;
    /// <summary>
    /// -1 lets every weapon wear the shield down; otherwise only this index reduces the shield and
    /// the others are stopped without loss.
    /// </summary>
    [SerializeField]
    private int _shieldAttackedWeaponIndex = -1;
    [SerializeField]
    private bool _shieldHitPush = true;
    [SerializeField]
    private ParticleSystem _shieldParticles;
    [SerializeField]
    private AudioSource _shieldAudio;
    [SerializeField]
    private ParticleSystem _shieldDamageParticles;
    [SerializeField]
    private AudioSource _shieldDamageAudio;
    /// <summary>
    /// Seconds in a Sleep state before getting up or dying; also how long Death waits before
    /// destroying the object when no death particles are set.
    /// </summary>
    [SerializeField]
    protected float _standUpDelay = 1;
    [SerializeField]
    private bool _turnOnShield;
    [SerializeField]
    private bool _powerDamage = true;
    [SerializeField]
    private bool _liftUpDamage = true;
    [SerializeField]
    private bool _liftDownDamage = true;
    [SerializeField]
    private bool _hitPush = true;
    [SerializeField]
    private bool _instantDeath;
    /// <summary>
    /// Fires the Death Trigger once, on the first hit that brings health to zero.
    /// </summary>
    [SerializeField]
    private bool _deathTrigger;

    #endregion



    #region MonoBehaviour functions

    protected virtual void Awake() {
        _animator = GetComponent<Animator>();

        if (_shadow != null) {
            _shadowScale = _shadow.transform.localScale;
            _shadowColor = _shadow.color;
            _shadowColorAlpha = _shadowColor;
            _shadowColorAlpha.a = 0;
        }

        // Pelvis world height at spawn: the depth a ground bounce may sink to and the zero point
        // of the shadow fade. Requires _pelvis to be assigned.
        PelvisHeight = _pelvis.transform.position.y;

        MaxHealth = _health;
        KilledWeaponIndex = -1;
        SortingOrder = _sortingOrder;
    }

    protected virtual void Update() {
        // Each Attack Trigger seen during a hold counts as one press and is consumed by resetting
        // it. On the last press the hold ends and the other person takes 1 damage with no push;
        // with the default of 6, six presses are needed.
        if (PressesToRelease > 0 && _animator.GetBool("Attack Trigger")) {
            _animator.ResetTrigger("Attack Trigger");
            PressesToRelease--;
            if (PressesToRelease == 0) {
                LoopedDamageIndex = 0;
                if (_loopedDamagePerson != null) {
                    _loopedDamagePerson.Damage(1, Vector2.zero, false, IsRight);
                    _loopedDamagePerson.IsLoopedAttack = false;
                }

                _loopedDamagePerson = null;
            }
        }

        // Ends the hold if the other person is gone or has already dropped its Looped Attack flag.
        if (LoopedDamageIndex > 0) {
            if (_loopedDamagePerson == null || _loopedDamagePerson.IsLoopedAttack == false) {
                PressesToRelease = 0;
                LoopedDamageIndex = 0;
                _loopedDamagePerson = null;
            }
        }

        // A person with no health releases whoever it is linked to.
        if (_health <= 0 && _loopedDamagePerson != null) {
            _loopedDamagePerson.IsLoopedAttack = false;
            _loopedDamagePerson = null;
        }

        if (_stunned && IsStandState && _wasGetUp) {
            if (_liftUpTween == null || _liftUpTween.IsPlaying() == false) {
                _stunned = false;
                _animator.SetBool("Stunned", _stunned);
            }
        }

        if (_wasGetUp && IsStandState) {
            _wasGetUp = false;
        }

        // Must be read before the gravity step below, which skips gravity for Hit Air states.
        _hitAir = _animator.GetCurrentAnimatorStateInfo(0).IsTag("Hit Air");
        _animator.SetBool("Stand State", IsStandState);

        // Integration only runs while there is speed or height; tweens that change y keep this
        // branch active.
        if (_xSpeed != 0 || _ySpeed != 0 || transform.position.y != 0) {
            transform.Translate(_xSpeed * Time.deltaTime, _ySpeed * Time.deltaTime, 0, Space.World);

            if (_groundBounce) {
                // On a ground bounce the fall stops at -PelvisHeight, y speed is zeroed and
                // locked, and a tween lifts the person to about 1.8 units (±10%) over 0.75 s
                // before the lock and bounce clear.
                if (transform.position.y < -PelvisHeight) {
                    transform.position = new Vector3(transform.position.x, -PelvisHeight, transform.position.z);
                    _animator.SetTrigger("Damage Lift Up");
                    _ySpeedLocked = true;
                    _ySpeed = 0;

                    if (_groundBounceParticles != null) {
                        _groundBounceParticles.Play();
                    }
                    if (_bloodSmallParticles != null) {
                        _bloodSmallParticles.Emit(1);
                    }

                    transform.DOKill();
                    transform.DOMoveY(1.8f * UnityEngine.Random.Range(0.9f, 1.1f), 0.75f).SetEase(Ease.OutExpo).OnComplete(() => {
                        _ySpeedLocked = false;
                        _groundBounce = false;
                    });

                    CameraShake(0.25f);
                }
            } else {
                if (transform.position.y < 0) {
                    transform.position = new Vector3(transform.position.x, 0, transform.position.z);
                }
            }

            // Drag of 3 per second in the air and 7.5 on the ground: at 60 fps on the ground a
            // speed of 10 loses 1.25 in one frame, and anything under 0.1 snaps to zero.
            _xSpeed -= _xSpeed * (transform.position.y > 0 ? 3 : 7.5f) * Time.deltaTime;
            if (Mathf.Abs(_xSpeed) < 0.1f) {
                _xSpeed = 0;
            }

            // Gravity of 50 units/s² applies only above ground, outside Hit Air and with no tween
            // lock; otherwise y speed is zeroed unless a ground bounce is in progress.
            if (transform.position.y > 0 && !_hitAir && !_ySpeedLocked) {
                _ySpeed -= 50 * Time.deltaTime;
            } else {
                if (_groundBounce == false) {
                    _ySpeed = 0;
                }
            }
        }

        // A person counts as airborne during a ground bounce even below zero.
        InAir = transform.position.y > 0 || _groundBounce;

        if (IsSleep) {
            _sleepTime += Time.deltaTime;

            if (_sleepTime > _standUpDelay) {
                // Health 0 dies and positive health gets up; -1 (after Death) does neither.
                if (_health == 0) {
                    Death();
                } else if (_health > 0) {
                    _animator.SetTrigger("Get Up");
                    _sleepTime = -100;
                    _wasGetUp = true;
                }
            }
        } else {
            _sleepTime = 0;
        }
    }

    protected virtual void LateUpdate() {
        if (_shadow != null) {
            _shadow.transform.position = new Vector3(_shadow.transform.position.x, 0, _shadow.transform.position.z);
            // The shadow stays at y = 0 and shrinks and fades by 10% per unit the pelvis rises
            // above its spawn height: 2 units up gives 80% scale and a colour 20% of the way to
            // transparent.
            _shadow.transform.localScale = _shadowScale * (1 - (_pelvis.transform.position.y - PelvisHeight) * 0.1f);
            _shadow.color = Color.Lerp(_shadowColor, _shadowColorAlpha, (_pelvis.transform.position.y - PelvisHeight) * 0.1f);
        }

        if (_groundBounceParticles != null) {
            _groundBounceParticles.transform.position = new Vector3(_groundBounceParticles.transform.position.x, 0, _groundBounceParticles.transform.position.z);
        }
    }

    #endregion



    #region Properties

    /// <summary>
    /// Setting it writes the order to every child SpriteRenderer, inactive ones included.
    /// </summary>
    public int SortingOrder {
        set {
            _sortingOrder = value;
            SpriteRenderer[] spriteRenderers = GetComponentsInChildren<SpriteRenderer>(true);
            for (int i = 0; i < spriteRenderers.Length; i++) {
                spriteRenderers[i].sortingOrder = _sortingOrder;
            }
        }
        get {
            return _sortingOrder;
        }
    }

    public bool IsDecreasingSortingOrder {
        get {
            return _decreasingSortingOrder;
        }
    }

    public bool IsPlayer {
        get {
            return _isPlayer;
        }
    }

    public float Health {
        protected set {
            _health = value;
        }
        get {
            return _health;
        }
    }

    public float Shield {
        protected set {
            _shield = value;
        }
        get {
            return _shield;
        }
    }

    public float MaxHealth { protected set; get; }

    public Transform Pelvis {
        get {
            return _pelvis;
        }
    }

    public float PelvisHeight { private set; get; }

    public float TotalDamage { private set; get; }

    /// <summary>
    /// It's need for activate the slow-motion effect when kill
    /// </summary>
    public int KilledWeaponIndex { private set; get; }

    /// <summary>
    /// Facing is the sign of the local x scale. A set is ignored during a hold or animated damage
    /// so those animations keep their pairing.
    /// </summary>
    public bool IsRight {
        set {
            if (LoopedDamageIndex > 0 || IsAnimatedDamage()) {
                return;
            }

            transform.localScale = new Vector3(value ? Mathf.Abs(transform.localScale.x) : -Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
        }
        get {
            return transform.localScale.x > 0;
        }
    }

    public bool IsSleep {
        get {
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Sleep");
        }
    }

    /// <summary>
    /// Stored only as the Animator bool, so the Animator is the source of truth.
    /// </summary>
    public bool InAir {
        private set {
            _animator.SetBool("In Air", value);
        }
        get {
            return _animator.GetBool("In Air");
        }
    }

    public bool IsStandState {
        get {
            return _animator.GetCurrentAnimatorStateInfo(0).IsTag("Stand State");
        }
    }

    public bool IsLoopedAttack {
        set {
            _animator.SetBool("Looped Attack", value);
        }
        get {
            return _animator.GetBool("Looped Attack");
        }
    }

    /// <summary>
    /// Mirrored into the Animator; a value above zero means this person is held in a looped attack.
    /// </summary>
    public int LoopedDamageIndex {
        protected set {
            _loopedDamageIndex = value;
            _animator.SetInteger("Looped Damage Index", _loopedDamageIndex);
        }
        get {
            return _loopedDamageIndex;
        }
    }

    /// <summary>
    /// True only when AnimatedAttack has marked this person and the current state is tagged
    /// Animated Damage.
    /// </summary>
    public bool IsAnimatedDamage() {
        return _animatedDamage && _animator.GetCurrentAnimatorStateInfo(0).IsTag("Animated Damage");
    }

    public int PressesToRelease { get; private set; }

    #endregion



    /// <summary>
    /// Jump up to certain height and then fall down
    /// </summary>
    public void Jump(float height, float duration, float speed, bool timeScaleIndepended = false, Ease ease = Ease.OutExpo) {
        // Locks the height so Update's gravity does not fight the tween; DOKill first cancels any
        // running move on the transform. Horizontal speed is set only while the Forward bool is
        // on.
        _ySpeedLocked = true;

        transform.DOKill();
        transform.DOMoveY(height, duration).SetEase(ease).SetUpdate(timeScaleIndepended).OnComplete(() => {
            _ySpeedLocked = false;
        });

        _xSpeed = _animator.GetBool("Forward") ? Mathf.Sign(transform.localScale.x) * speed : 0;
    }

    public virtual DamageResult Damage(float damage, Vector2 push, bool groundBounce, bool isRightAttack, int weaponIndex = -1) {
        // A negative amount is treated as the same positive amount.
        damage = Mathf.Abs(damage);

        // Whether a hit is blocked depends only on remaining shield, recomputed on every call.
        _block = _shield > 0;

        // Deflected hits play shield effects only for real weapon indexes (0 or more) and change
        // no state.
        if (_reverseAttackedWeaponIndex && !_block && _attackedWeaponIndex == weaponIndex) {
            if (weaponIndex >= 0) {
                if (_shieldParticles != null) {
                    _shieldParticles.Play();
                }
                if (_shieldAudio != null) {
                    _shieldAudio.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                    _shieldAudio.PlayOneShot(_shieldAudio.clip);
                }
            }
            return DamageResult.Kickback;
        } else if (!_block && _attackedWeaponIndex > -1 && _attackedWeaponIndex != weaponIndex) {
            if (weaponIndex >= 0) {
                if (_shieldParticles != null) {
                    _shieldParticles.Play();
                }
                if (_shieldAudio != null) {
                    _shieldAudio.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                    _shieldAudio.PlayOneShot(_shieldAudio.clip);
                }
            }
            return DamageResult.Kickback;
        }

        // After Death (-1) hits are ignored; at 0 they are ignored only when _canBeHitWhenDead is
        // off. Both return Normal.
        if (_health < 0 || (_health == 0 && _canBeHitWhenDead == false)) {
            return DamageResult.Normal;
        }

        bool blockDamage = _shieldAttackedWeaponIndex < 0 || _shieldAttackedWeaponIndex == weaponIndex;

        if (_block) {
            // A blocked hit only touches the shield and an unblocked one only touches health.
            // TotalDamage counts the full amount, including any part beyond remaining health.
            _shield -= blockDamage ? damage : 0;
        } else {
            _health -= damage;
            TotalDamage += damage;

            if (HealthChange != null) {
                HealthChange(_health);
            }
        }

        if (_health < 0) {
            _health = 0;
        }

        if (_shield < 0) {
            _shield = 0;
        }

        // Records the killing weapon before the slow-motion check reads it.
        if (_health == 0) {
            KilledWeaponIndex = weaponIndex;
            if (Game.Instance) {
                Game.Instance.CheckForSlowMo();
            }

            if (LoopedDamageIndex > 0) {
                LoopedDamageIndex = 0;
            }
            if (_deathTrigger) {
                _deathTrigger = false;
                _animator.SetTrigger("Death Trigger");
            }

            // Instant death skips the push and reaction steps below.
            if (_instantDeath) {
                _animator.SetTrigger("Damage Simple");
                Death();
                return DamageResult.Normal;
            }
        }

        // Each hit restarts the sleep timer, so repeated hits on a sleeping person delay the
        // get-up.
        _sleepTime = 0;


        // Cancels any bounce and running tween so the new reaction starts from a clean state.
        _groundBounce = false;
        transform.DOKill();
        _ySpeedLocked = false;

        if (!_block && _bloodSmallParticles != null) {
            App.FlipParticles(_bloodSmallParticles, isRightAttack);
            _bloodSmallParticles.Play();
        }

        if (!_block && weaponIndex > -1 && _bloodParticles != null) {
            App.FlipParticles(_bloodParticles, isRightAttack);
            _bloodParticles.Play();
        }

        // Only a positive x or y push component breaks a hold; a zero push, like the release hit
        // from Update, does not.
        if (LoopedDamageIndex > 0) {
            if (push.x > 0 || push.y > 0) {
                LoopedDamageIndex = 0;
                PressesToRelease = 0;
                if (_loopedDamagePerson != null) {
                    _loopedDamagePerson.IsLoopedAttack = false;
                    _loopedDamagePerson = null;
                }
            }
        }
        // Held or animated-damage persons take the damage but get no movement or reaction trigger.
        if (LoopedDamageIndex > 0 || IsAnimatedDamage()) {
            return DamageResult.Normal;
        }

        // Push is randomized by ±10%, and the x sign follows isRightAttack: a push of (5, 3) with
        // isRightAttack false gives an x speed near -5.
        _xSpeed = push.x * UnityEngine.Random.Range(0.9f, 1.1f);
        _ySpeed = push.y * UnityEngine.Random.Range(0.9f, 1.1f);
        if (_hitPush == false) {
            _xSpeed = 0;
        }
        if (isRightAttack == false) {
            _xSpeed = -_xSpeed;
        }

        if (_block) {
            ProcessBlock(blockDamage);
            if (_turnOnShield) {
                IsRight = !isRightAttack;
            }
            // Nullified when the shield took the damage, Blocked when this weapon cannot wear the
            // shield.
            return blockDamage ? DamageResult.Nullified : DamageResult.Blocked;
        } else if (_powerDamage && push.y > 0 && push.x >= 4) {
            _stunned = true;
            _animator.SetBool("Stunned", _stunned);

            _animator.SetTrigger("Damage Power");
            IsRight = !isRightAttack;
        } else if (_liftUpDamage && push.y > 0 && push.x < 4) {
            _stunned = true;
            _animator.SetBool("Stunned", _stunned);

            _animator.SetTrigger("Damage Lift Up");

            _ySpeedLocked = true;
            // Rises to a height equal to the randomized y push in y * 0.125 s (a push of 8 reaches
            // about 8 in about 1 s); the following zero-distance 0.25 s relative move holds that
            // height before gravity takes over.
            _liftUpTween = transform.DOMoveY(_ySpeed, _ySpeed * 0.125f).SetEase(Ease.OutExpo).OnComplete(() => {
                transform.DOMoveY(0, 0.25f).SetRelative().OnComplete(() => {
                    _ySpeedLocked = false;
                });
            });
            _ySpeed = 0;
        } else if (_liftDownDamage && push.y < 0) {
            _stunned = true;
            _animator.SetBool("Stunned", _stunned);

            _ySpeedLocked = false;
            // A downward push keeps its negative y speed; the bounce happens only if the caller
            // asked for it.
            _groundBounce = groundBounce;
            if (groundBounce == false) {
                _animator.SetTrigger("Damage Simple");
            }
        } else {
            // A plain hit stuns only when airborne, sleeping or out of health.
            if (InAir || IsSleep || _health == 0) {
                _stunned = true;
                _animator.SetBool("Stunned", _stunned);
            }

            _animator.SetTrigger("Damage Simple");
            _ySpeed = 0;
        }
        return DamageResult.Normal;
    }

    #region Special Attacks

    /// <summary>
    /// Looped attack
    /// Must be end by function Damage to finish looped attack
    /// </summary>
    public void LoopedDamage(BasePersonController person, int index, bool isRightAttack, int pressesToRelease = 6) {
        // Called on the person being held. It stays held until enough Attack Trigger presses in
        // Update or a pushing hit in Damage end the hold.
        _loopedDamagePerson = person;

        IsRight = !isRightAttack;

        LoopedDamageIndex = index;
        PressesToRelease = pressesToRelease;

        _animator.SetTrigger("Looped Damage");
    }

    public void AnimatedAttack(BasePersonController person, int index, float distance) {
        // Turns the victim to face this person, starts the paired indexed animations and pulls the
        // victim to `distance` in front of this person over 0.25 s.
        person.IsRight = !IsRight;
        _animator.SetTrigger("Animated Attack " + index);
        person._animator.SetTrigger("Animated Damage " + index);
        person._animatedDamage = true;

        person.transform.DOKill();
        person.transform.DOMove(new Vector3(transform.position.x + (IsRight ? distance : -distance), transform.position.y), 0.25f).SetEase(Ease.OutExpo);
    }

    #endregion

    #region HP actions

    public virtual void Heal(float amount) {
        // Resets the -1 dead value to 0 first, so a heal of 30 gives 30 rather than 29; the result
        // is capped at MaxHealth.
        if (_health < 0) {
            _health = 0;
        }

        _health += Mathf.Abs(amount);
        if (_health > MaxHealth) {
            _health = MaxHealth;
        }

        if (_healParticles != null) {
            _healParticles.Play();
        }

        if (HealthChange != null) {
            HealthChange(_health);
        }
    }

    public void Kickback() {
        _animator.SetTrigger("Kickback");
    }

    protected virtual void Death() {
        // -1 makes Damage ignore further hits and Update skip the stand-up check. The
        // zero-distance pelvis move is a 0.2 s delay before the pelvis and shadow are hidden.
        _health = -1;
        _pelvis.DOMoveY(0, 0.2f).SetRelative().OnComplete(() => {
            _pelvis.gameObject.SetActive(false);
            if (_shadow != null) {
                _shadow.gameObject.SetActive(false);
            }
        });

        if (_deathParticles) {
            _deathParticles.Play();
            // The object is destroyed after the particle duration, or after _standUpDelay without
            // particles.
            transform.DOMoveY(0, _deathParticles.duration).SetRelative().OnComplete(() => {
                Destroy(gameObject);
            });
        } else {
            transform.DOMoveY(0, _standUpDelay).SetRelative().OnComplete(() => {
                Destroy(gameObject);
            });
        }
        if (_deathSound) {
            _deathSound.Play();
        }

        Collider2D collider = GetComponent<Collider2D>();
        if (collider != null) {
            collider.enabled = false;
        }

        HitElement[] hitElements = GetComponentsInChildren<HitElement>(true);
        for (int i = 0; i < hitElements.Length; i++) {
            hitElements[i].enabled = false;
        }
    }

    #endregion



    private void CameraShake(float strength) {
        Game.Instance.CameraFollow.Shake(strength, strength);
    }

    private void ProcessBlock(bool blockDamage) {
        // Sideways push survives only when the shield took the damage and shield push is on, and
        // is then increased by 20%; vertical speed is always cleared.
        if (blockDamage == false || _shieldHitPush == false) {
            _xSpeed = 0;
        }
        _ySpeed = 0;

        _animator.SetTrigger("Block");

        if (blockDamage) {
            _xSpeed *= 1.2f;

            // The shield object is hidden once the shield is used up.
            if (_shield <= 0 && _shieldObject != null && _shieldObject.activeSelf) {
                _shieldObject.SetActive(false);
            }

            if (_shieldDamageParticles != null) {
                _shieldDamageParticles.Play();
            }

            if (_shieldDamageAudio != null) {
                _shieldDamageAudio.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                _shieldDamageAudio.PlayOneShot(_shieldDamageAudio.clip);
            }
        } else {
            if (_shieldParticles != null) {
                _shieldParticles.Play();
            }

            if (_shieldAudio != null) {
                _shieldAudio.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
                _shieldAudio.PlayOneShot(_shieldAudio.clip);
            }
        }
    }
}
