// Stand-in for Unity's UnityEngine.YieldInstruction (the real engine is not available here).
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
