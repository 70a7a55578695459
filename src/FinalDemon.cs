/*
 * A boss enemy that alternates ground attacks with special phases. Each regular pass waits 4–8 s,
 * plays a ground attack held at 0.15 animator speed for one second, and counts it. After three
 * attacks, the next pass runs an overhead phase instead, switching each time between a swinging
 * hammer sweep and a volley of shots, and resets the count. During either phase its collider and
 * child hit-zone colliders are off, and they come back on at the end. Start also blocks the hero's
 * aiming.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

[RequireComponent(typeof(Collider2D))]
public class FinalDemon : EnemyController
{
    private int _attacksCount = 0;
    private bool _isHammer = true;
    private Collider2D _collider;

    [Space]
    [SerializeField] private ProjectileEmitter _projectileEmitter;

    protected override void Start()
    {
        base.Start();
        _collider = GetComponent<Collider2D>();
        Game.Instance.Hero.IsAimingBlocked = true;
    }

    protected override IEnumerator ProcessLogic()
    {
        if (_target == null || _target.Health <= 0f || !_target.gameObject.activeSelf || Health <= 0f || (_hasLoopedAtack && IsLoopedAttack) || Game.Instance.DialogPanel.IsDialog || Game.Instance.GameOver)
        {
            yield break;
        }

        if (!IsStandState) yield break;

        _targetDistance = Mathf.Abs(transform.position.x - _target.transform.position.x);
        if (_attacksCount >= 3)
        {
            // The 8 is the yoyo loop count for the hammer and the shot count for the weapon.
            yield return StartCoroutine(_isHammer ? DoUpHammer(8) : DoUpWeapon(8));
            _isHammer = !_isHammer;
            _attacksCount = 0;
            yield break;
        }

        yield return new WaitForSeconds(Random.Range(4f, 8f));

        if (Health <= 0f) yield break;

        _animator.SetTrigger("Ground Attack Trigger");
        yield return new WaitForSeconds(0.35f);
        // Slowing the animator after 0.35 s holds the attack mid-swing for one second before
        // normal speed resumes.
        _animator.speed = 0.15f;
        yield return new WaitForSeconds(1f);
        _animator.speed = 1f;
        _attacksCount++;
        yield return new WaitForSeconds(1f);
    }

    protected override void Death()
    {
        Game.Instance.Invoke(() => { Game.Instance.RemoveEnemy(this); }, 5f);
    }

    private IEnumerator DoUpHammer(int loops)
    {
        _collider.enabled = false;
        SetHitZonesEnabled(false);

        _animator.SetBool("Up Hammer", true);
        transform.DOMoveX(10f, 1f).SetEase(Ease.InOutSine);
        yield return new WaitForSeconds(1f);

        // Relative yoyo tween: from x = 10 it sweeps to -4 and back, 2 s per leg, so 8 loops take
        // 16 s, which sets the time budget below.
        Tweener tween = transform.DOMoveX(-14f, 2f).SetRelative().SetEase(Ease.InOutSine).SetLoops(loops, LoopType.Yoyo);
        float time = 2 * loops;
        while (time > 0)
        {
            float rndTime = Random.Range(.5f, 1.5f);
            // Only the random 0.5–1.5 s slices are taken from the budget; the paused seconds
            // aren't counted, since the tween is stopped then.
            time -= rndTime;

            yield return new WaitForSeconds(rndTime);

            tween.Pause();
            _animator.SetTrigger("Up Attack Trigger");
            yield return new WaitForSeconds(1f);
            tween.Play();
        }

        _animator.SetBool("Up Hammer", false);
        transform.DOMoveX(6f, 1f).SetEase(Ease.InOutSine);

        _collider.enabled = true;
        SetHitZonesEnabled(true);

        yield return new WaitForSeconds(1f);
    }

    private IEnumerator DoUpWeapon(int shots)
    {
        _collider.enabled = false;
        SetHitZonesEnabled(false);

        _animator.SetBool("Up Weapon", true);
        yield return new WaitForSeconds(1.5f);

        while (shots > 0)
        {
            yield return new WaitForSeconds(1f);
            shots--;
            _animator.SetTrigger("Up Shot Trigger");
            yield return new WaitForSeconds(0.3f);

            // Each shot fires three projectiles at random angles between -20 and 40 degrees, 0.1 s
            // apart.
            _projectileEmitter.transform.eulerAngles = new Vector3(0f, 0f, Random.Range(-20f, 40f));
            _projectileEmitter.Emit();
            yield return new WaitForSeconds(0.1f);
            _projectileEmitter.transform.eulerAngles = new Vector3(0f, 0f, Random.Range(-20f, 40f));
            _projectileEmitter.Emit();
            yield return new WaitForSeconds(0.1f);
            _projectileEmitter.transform.eulerAngles = new Vector3(0f, 0f, Random.Range(-20f, 40f));
            _projectileEmitter.Emit();

            yield return new WaitForSeconds(1f);
        }

        _animator.SetBool("Up Weapon", false);

        _collider.enabled = true;
        SetHitZonesEnabled(true);

        yield return new WaitForSeconds(1f);
    }

    private void SetHitZonesEnabled(bool value)
    {
        // Passing true includes inactive children, so disabled zones are toggled as well.
        HitZone[] hitZones = GetComponentsInChildren<HitZone>(true);
        for (int i = 0; i < hitZones.Length; i++)
        {
            hitZones[i].GetComponent<Collider>().enabled = value;
        }
    }
}
