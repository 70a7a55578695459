/*
 * Plays particle systems found directly under a parent transform, turning each one's y rotation
 * 180 degrees when the person faces left. Awake collects the systems and records their y angles,
 * and PlayParticle applies one of them from that recorded angle.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(BasePersonController))]
public class ParticleSystemPlayer : MonoBehaviour {

    private readonly List<ParticleSystem> _particles = new List<ParticleSystem>();

    [SerializeField]
    private Transform _particlesParent;

    private float[] _angles;

    private BasePersonController _person;

    private void Awake() {
        _person = GetComponent<BasePersonController>();

        for (int i = 0; i < _particlesParent.childCount; i++) {
            ParticleSystem particle = _particlesParent.GetChild(i).GetComponent<ParticleSystem>();
            if (particle != null) {
                _particles.Add(particle);
            }
        }
        _angles = new float[_particles.Count];
        for (int i = 0; i < _particles.Count; i++) {
            // The recorded angle is the base for every later play, so repeated flips never
            // accumulate.
            _angles[i] = _particles[i].transform.eulerAngles.y;
        }
    }

    public void PlayParticle(int index) {
        // Out-of-range indexes are ignored.
        if (index < 0 || index >= _particles.Count) {
            return;
        }

        Vector3 angle = _particles[index].transform.localEulerAngles;
        angle.y = _angles[index];
        if (_person.IsRight == false) {
            // Facing left rotates the system 180 degrees from its recorded angle.
            angle.y -= 180;
        }

        _particles[index].transform.localEulerAngles = angle;
        _particles[index].Play();
    }
}
