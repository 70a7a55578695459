// Stand-in for Unity's UnityEngine.RaycastHit (the real engine is not available here).
namespace UnityEngine
{
    public struct RaycastHit
    {
        internal RaycastHit(Transform transform, float distance)
        {
            this.transform = transform;
            this.distance = distance;
        }

        public Transform transform { get; private set; }
        public float distance { get; private set; }
    }
}
