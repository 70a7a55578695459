/*
 * Fires the emitter at an index; out-of-range indices are ignored.
 */
using UnityEngine;

public class ProjectileLauncher : MonoBehaviour
{
    [SerializeField]
    private ProjectileEmitter[] _emitters;

    public void Launch(int index)
    {
        if (index < 0 || index >= _emitters.Length)
        {
            return;
        }

        _emitters[index].Emit();
    }
}
