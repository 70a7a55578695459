// Stand-in for Unity's UnityEngine.Space (the real engine is not available here).
namespace UnityEngine
{
    public enum Space
    {
        World = 0
    }
}
