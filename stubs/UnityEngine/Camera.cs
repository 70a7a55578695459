// Stand-in for Unity's UnityEngine.Camera (the real engine is not available here).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static int HostScreenWidth { get; set; } = 1920;
        public static int HostScreenHeight { get; set; } = 1080;

        public static Camera main
        {
            get
            {
                Camera[] cameras = Object.FindObjectsOfType<Camera>();
                for (int i = 0; i < cameras.Length; i++)
                {
                    if (cameras[i].enabled)
                    {
                        return cameras[i];
                    }
                }
                return null;
            }
        }

        public float orthographicSize { get; set; } = 5;
        public int pixelWidth { get { return HostScreenWidth; } }
        public int pixelHeight { get { return HostScreenHeight; } }
        public float aspect { get { return pixelWidth / (float)pixelHeight; } }
    }
}
