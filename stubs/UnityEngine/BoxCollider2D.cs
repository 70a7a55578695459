// Stand-in for Unity's UnityEngine.BoxCollider2D (the real engine is not available here).
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;

        public override Bounds bounds
        {
            get { return Collider.WorldBox(transform, offset, size); }
        }
    }
}
