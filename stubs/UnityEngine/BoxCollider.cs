// Stand-in for Unity's UnityEngine.BoxCollider (the real engine is not available here).
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get { return WorldBox(transform, center, size); }
        }
    }
}
