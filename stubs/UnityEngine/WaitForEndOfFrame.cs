// Stand-in for Unity's UnityEngine.WaitForEndOfFrame (the real engine is not available here).
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
