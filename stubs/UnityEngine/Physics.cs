// Stand-in for Unity's UnityEngine.Physics (the real engine is not available here).
namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            Collider[] colliders = Object.FindObjectsOfType<Collider>();
            for (int i = 0; i < colliders.Length; i++)
            {
                float distance;
                // Tests each enabled collider's axis-aligned bounds rather than its true shape, so
                // a sphere or rotated box is hit at its bounding box, where Unity hits the shape
                // itself.
                if (colliders[i].enabled && Enter(ray, colliders[i].bounds, out distance) && distance <= maxDistance
                    && (!found || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit(colliders[i].transform, distance);
                    found = true;
                }
            }
            return found;
        }

        private static bool Enter(Ray ray, Bounds bounds, out float distance)
        {
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            Vector3 min = bounds.min;
            Vector3 max = bounds.max;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
                float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z;
                float hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
                if (d == 0)
                {
                    if (o < lo || o > hi)
                    {
                        distance = 0;
                        return false;
                    }
                    continue;
                }
                float t1 = (lo - o) / d;
                float t2 = (hi - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0;
        }
    }
}
