// Stand-in for Unity's UnityEngine.Resources, loading the assets the host registered by path (the real engine is not available here).
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Host.FindAsset(path) as T;
        }
    }
}
