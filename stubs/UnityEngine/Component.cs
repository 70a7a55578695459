// Stand-in for Unity's UnityEngine.Component (the real engine is not available here).
namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName, null);
        }

        internal override void DestroyNow()
        {
            if (IsDestroyed || this is Transform)
            {
                return;
            }
            MonoBehaviour behaviour = this as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.Shutdown();
                behaviour.Finish();
            }
            gameObject.Remove(this);
            IsDestroyed = true;
            Host.Components.Remove(this);
        }
    }
}
