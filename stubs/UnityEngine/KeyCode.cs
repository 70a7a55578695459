// Stand-in for Unity's UnityEngine.KeyCode, the keys the host presses, with Unity's numbers (the real engine is not available here).
namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }
}
