// Stand-in for Unity's UnityEngine.AudioClip (the real engine is not available here).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Unity has no such constructor; clips come from AudioClip.Create.
        /// </summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }
}
