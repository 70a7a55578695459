// Stand-in for Unity's UnityEngine.RaycastHit (the real engine is not available here).
namespace UnityEngine
{
    public struct RaycastHit
    {
        internal RaycastHit(Collider collider, Vector3 point, float distance)
        {
            this.collider = collider;
            this.point = point;
            this.distance = distance;
        }

        public Collider collider { get; private set; }
        public Vector3 point { get; private set; }
        public float distance { get; private set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }
}
