// Stand-in for Unity's UnityEngine.SpriteRenderer (the real engine is not available here).
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
}
