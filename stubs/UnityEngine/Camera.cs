// Stand-in for Unity's UnityEngine.Camera (the real engine is not available here).
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); }
        }

        public float orthographicSize { get; set; } = 5;
        public int pixelWidth { get { return 1920; } }
        public int pixelHeight { get { return 1080; } }
        public float aspect { get { return pixelWidth / (float)pixelHeight; } }
    }
}
