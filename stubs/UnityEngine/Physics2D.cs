// Stand-in for Unity's UnityEngine.Physics2D (the real engine is not available here).
namespace UnityEngine
{
    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector2 point, float radius)
        {
            Collider2D[] colliders = Object.FindObjectsOfType<Collider2D>();
            for (int i = 0; i < colliders.Length; i++)
            {
                Bounds bounds = colliders[i].bounds;
                // Checks axis-aligned bounds rather than the collider's true shape, unlike Unity.
                Vector2 nearest = new Vector2(Mathf.Clamp(point.x, bounds.min.x, bounds.max.x), Mathf.Clamp(point.y, bounds.min.y, bounds.max.y));
                if (colliders[i].enabled && (nearest - point).sqrMagnitude <= radius * radius)
                {
                    return colliders[i];
                }
            }
            return null;
        }
    }
}
