// Stand-in for Unity's UnityEngine.Resources, loading the assets the host registered by path (the real engine is not available here).
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            Object asset = Host.FindAsset(path);
            T found = asset as T;
            if (found != null)
            {
                return found;
            }
            Component component = asset as Component;
            GameObject gameObject = component != null ? component.gameObject : asset as GameObject;
            if (gameObject == null)
            {
                return null;
            }
            return typeof(T) == typeof(GameObject) ? gameObject as T : gameObject.GetComponent<T>();
        }
    }
}
