// Stand-in for Unity's UnityEngine.Renderer (the real engine is not available here).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }
}
