// Stand-in for Unity's UnityEngine.GameObject (the real engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddRaw(typeof(Transform));
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool IsAsset { get; private set; }

        internal bool InScene
        {
            get { return !IsAsset && !IsDestroyed; }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            activeSelf = value;
            RefreshTree();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return ReplaceTransform(type);
            }
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!required.Type.IsAbstract && !_components.Exists(c => required.Type.IsInstanceOfType(c)))
                {
                    AddComponent(required.Type);
                }
            }
            Component component = AddRaw(type);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.Refresh();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in _components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            foreach (GameObject child in Subtree())
            {
                child.Collect(found, includeInactive);
            }
            return found.ToArray();
        }

        /// <summary>
        /// Unity's GetComponentInParent returns only components on active objects unless told to
        /// include inactive ones; this stub checks every object up the parent chain, whatever its
        /// active state.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SendMessage(string methodName)
        {
            foreach (Component component in _components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour != null)
                {
                    behaviour.Call(methodName);
                }
            }
        }

        internal List<GameObject> Subtree()
        {
            List<GameObject> all = new List<GameObject> { this };
            for (int i = 0; i < all.Count; i++)
            {
                Transform t = all[i].transform;
                for (int c = 0; c < t.childCount; c++)
                {
                    all.Insert(i + 1 + c, t.GetChild(c).gameObject);
                }
            }
            return all;
        }

        internal List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject g in Subtree())
            {
                g.Collect(found, true);
            }
            return found;
        }

        internal void RefreshTree()
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Refresh();
            }
        }

        internal void MarkAsset()
        {
            foreach (GameObject g in Subtree())
            {
                g.IsAsset = true;
            }
        }

        internal GameObject CloneTree(Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(name);
            copy.activeSelf = activeSelf;
            map[this] = copy;
            copy.transform.CopyLocal(transform);
            map[transform] = copy.transform;
            foreach (Component component in _components)
            {
                if (component != transform)
                {
                    map[component] = copy.AddRaw(component.GetType());
                }
            }
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.CloneTree(map).transform.Attach(copy.transform);
            }
            return copy;
        }

        internal override void DestroyNow()
        {
            if (IsDestroyed)
            {
                return;
            }
            List<GameObject> all = Subtree();
            List<MonoBehaviour> behaviours = Behaviours();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Shutdown();
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                behaviour.Finish();
            }
            transform.Attach(null);
            foreach (GameObject g in all)
            {
                g.IsDestroyed = true;
                foreach (Component component in g._components)
                {
                    component.IsDestroyed = true;
                }
            }
            Host.Components.RemoveAll(c => c.IsDestroyed);
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component component in _components)
            {
                if (component is T)
                {
                    found.Add((T)(object)component);
                }
            }
        }

        private Component AddRaw(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            _components.Add(component);
            Host.Components.Add(component);
            if (component is Transform)
            {
                transform = (Transform)component;
            }
            return component;
        }

        private Transform ReplaceTransform(Type type)
        {
            Transform old = transform;
            Transform replacement = (Transform)Activator.CreateInstance(type, true);
            replacement.gameObject = this;
            replacement.TakeOver(old);
            _components[_components.IndexOf(old)] = replacement;
            Host.Components[Host.Components.IndexOf(old)] = replacement;
            old.IsDestroyed = true;
            transform = replacement;
            return replacement;
        }
    }
}
