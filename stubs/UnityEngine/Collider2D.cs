// Stand-in for Unity's UnityEngine.Collider2D (the real engine is not available here).
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }

        public abstract Bounds bounds { get; }
    }
}
