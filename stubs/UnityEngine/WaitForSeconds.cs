// Stand-in for Unity's UnityEngine.WaitForSeconds, in scaled time (the real engine is not available here).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }

        internal float Seconds { get; private set; }
    }
}
