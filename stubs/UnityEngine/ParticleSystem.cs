// Stand-in for Unity's UnityEngine.ParticleSystem (the real engine is not available here).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private float _playEnd = float.NegativeInfinity;

        public float duration { get; set; } = 5;

        public bool isPlaying
        {
            get { return gameObject.activeInHierarchy && Time.time < _playEnd; }
        }

        public void Play()
        {
            if (gameObject.activeInHierarchy)
            {
                _playEnd = Time.time + duration;
            }
        }

        public void Stop()
        {
            _playEnd = float.NegativeInfinity;
        }

        /// <summary>
        /// Does nothing, and isPlaying stays as it was; Unity spawns the particles.
        /// </summary>
        public void Emit(int count)
        {
        }
    }
}
