// Stand-in for Unity's UnityEngine.Renderer (the real engine is not available here).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }
}
