/*
 * Deals damage from a collider owned by a character. Each frame while that collider is enabled, it
 * checks every HitZone on the opposing side and hits each overlapping person once per activation.
 * A hit either starts a looped damage sequence or applies normal damage. The attacker then reacts
 * to the result: a kickback, or for the hero, style points and a hit-count achievement.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class HitElement : MonoBehaviour
{
    /// <summary>
    /// Persons hit since the last OnEnable, so each activation hits each target at most once.
    /// </summary>
    private readonly List<BasePersonController> _hitPersons = new List<BasePersonController>();
    private Collider _collider;

    [SerializeField]
    private float _damage = 1;
    [SerializeField]
    private Vector2 _push;
    [SerializeField]
    private bool _groundBounce;
    [SerializeField]
    private int _weaponIndex = -1;
    /// <summary>
    /// A value above zero makes hits start looped damage instead of normal damage.
    /// </summary>
    [SerializeField]
    private int _loopedDamageIndex;

    public BasePersonController OwnerPerson { get; private set; }

    private void Awake()
    {
        OwnerPerson = GetComponentInParent<BasePersonController>();
        _collider = GetComponent<Collider>();
    }

    private void OnEnable()
    {
        _hitPersons.Clear();
    }

    protected virtual void Update()
    {
        if (OwnerPerson == null || !_collider.enabled)
        {
            return;
        }

        // Overlap is tested on collider bounds across all HitZones each frame, not through physics
        // callbacks.
        HitZone[] zones = FindObjectsOfType<HitZone>();
        for (int i = 0; i < zones.Length; i++)
        {
            BasePersonController person = zones[i].Person;
            Collider zoneCollider = zones[i].GetComponent<Collider>();
            // Skips zones without a person, allies (same IsPlayer as the owner), persons already
            // hit, and disabled or non-overlapping zones.
            if (person == null || person.IsPlayer == OwnerPerson.IsPlayer || _hitPersons.Contains(person) ||
                !zoneCollider.enabled || !zoneCollider.bounds.Intersects(_collider.bounds))
            {
                continue;
            }

            _hitPersons.Add(person);
            Hit(person);
        }
    }

    private void Hit(BasePersonController person)
    {
        // Attack direction comes from the target's x relative to the owner.
        bool isRightAttack = person.transform.position.x > OwnerPerson.transform.position.x;
        if (_loopedDamageIndex > 0)
        {
            // Starts a loop only on a live target not already in one and an owner not already
            // looping; either way no normal damage follows.
            if (person.LoopedDamageIndex == 0 && !OwnerPerson.IsLoopedAttack && person.Health > 0)
            {
                OwnerPerson.IsLoopedAttack = true;
                person.LoopedDamage(OwnerPerson, _loopedDamageIndex, isRightAttack);
            }

            return;
        }

        DamageResult result = person.Damage(_damage, _push, _groundBounce, isRightAttack, _weaponIndex);
        if (result == DamageResult.Kickback)
        {
            OwnerPerson.Kickback();
            return;
        }

        HeroController hero = OwnerPerson as HeroController;
        // Only the hero earns style; Block earns nothing, while other results, Blocked included,
        // still do.
        if (hero == null || result == DamageResult.Block)
        {
            return;
        }

        hero.SetHitStylePoints(_damage, _weaponIndex);
        // Reports how many persons this activation has hit so far.
        App.ReportAchievement(AchievementType.HitAtOnce, _hitPersons.Count);
    }
}
