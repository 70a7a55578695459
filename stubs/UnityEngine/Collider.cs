// Stand-in for Unity's UnityEngine.Collider (the real engine is not available here).
namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>
        /// Unity gives an empty box for a disabled collider or an inactive object; the stub box
        /// colliders compute it anyway.
        /// </summary>
        public abstract Bounds bounds { get; }

        internal static Bounds WorldBox(Transform transform, Vector3 center, Vector3 size)
        {
            Vector3 min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
            Vector3 max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = transform.TransformPoint(center + Vector3.Scale(size * 0.5f,
                    new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1)));
                min = new Vector3(Mathf.Min(min.x, corner.x), Mathf.Min(min.y, corner.y), Mathf.Min(min.z, corner.z));
                max = new Vector3(Mathf.Max(max.x, corner.x), Mathf.Max(max.y, corner.y), Mathf.Max(max.z, corner.z));
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }
    }
}
