// Stand-in for Unity's UnityEngine.RectTransform, a Transform of UI objects (the real engine is not available here).
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
