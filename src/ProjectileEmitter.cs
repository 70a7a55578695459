/*
 * Fires pooled projectiles from an origin transform.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProjectileEmitter : MonoBehaviour
{
    [SerializeField]
    private Transform _origin;
    [SerializeField]
    private FlyingHitElement _projectile;

    private readonly List<FlyingHitElement> _projectiles = new List<FlyingHitElement>();

    public Transform Origin
    {
        get { return _origin; }
    }

    public void Emit()
    {
        // Reuses the first inactive projectile and skips destroyed ones; otherwise it creates one
        // under the origin and pools it. Position and rotation are reset to the origin before each
        // Launch.
        FlyingHitElement projectile = _projectiles.Find(p => p != null && !p.gameObject.activeSelf);
        if (projectile == null)
        {
            projectile = Instantiate(_projectile, _origin);
            _projectiles.Add(projectile);
        }

        projectile.transform.position = _origin.position;
        projectile.transform.rotation = _origin.rotation;
        projectile.Launch();
    }
}
