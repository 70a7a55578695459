// Stand-in for Unity's UnityEngine.AudioSource (the real engine is not available here).
namespace UnityEngine
{
    /// <summary>
    /// Plays no sound in this stub; it only tracks when the clip and one-shots would end, for
    /// isPlaying.
    /// </summary>
    public class AudioSource : Behaviour
    {
        private float _playEnd = float.NegativeInfinity;
        private float _oneShotEnd = float.NegativeInfinity;

        public AudioClip clip { get; set; }
        public float pitch { get; set; } = 1;
        public float volume { get; set; } = 1;

        public bool isPlaying
        {
            get { return enabled && gameObject.activeInHierarchy && Time.time < Mathf.Max(_playEnd, _oneShotEnd); }
        }

        public void Play()
        {
            if (clip != null && enabled && gameObject.activeInHierarchy)
            {
                _playEnd = Time.time + Length(clip);
            }
        }

        public void Stop()
        {
            _playEnd = float.NegativeInfinity;
            _oneShotEnd = float.NegativeInfinity;
        }

        public void PlayOneShot(AudioClip clip)
        {
            PlayOneShot(clip, 1);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null && enabled && gameObject.activeInHierarchy)
            {
                _oneShotEnd = Mathf.Max(_oneShotEnd, Time.time + Length(clip));
            }
        }

        private float Length(AudioClip audioClip)
        {
            return audioClip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f);
        }
    }
}
