// Stand-in for Unity's UnityEngine.Ray (the real engine is not available here).
namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }

        public Vector3 origin { get; private set; }
        public Vector3 direction { get; private set; }
    }
}
