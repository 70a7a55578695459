/*
 * Hittable box for HitElement, tied to the BasePersonController on it or above.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class HitZone : MonoBehaviour
{
    public BasePersonController Person { get; private set; }

    private void Awake()
    {
        Person = GetComponentInParent<BasePersonController>();
    }
}
