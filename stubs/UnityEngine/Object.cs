// Stand-in for Unity's UnityEngine.Object: names, null-on-destroy, Instantiate with serialized fields, Destroy (the real engine is not available here).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        private const BindingFlags AllFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private string _name;

        internal bool IsDestroyed { get; set; }

        public string name
        {
            get
            {
                Component component = this as Component;
                return component != null ? component.gameObject.name : _name;
            }
            set
            {
                Component component = this as Component;
                if (component != null)
                {
                    component.gameObject.name = value;
                }
                else
                {
                    _name = value;
                }
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null;
            bool bNull = (object)b == null;
            if (aNull || bNull)
            {
                return (aNull || a.IsDestroyed) && (bNull || b.IsDestroyed);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return (other == null || other is Object) && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            // Uses the short type name, as in "Cube (GameObject)", where Unity writes the
            // namespace-qualified one, as in "Cube (UnityEngine.GameObject)".
            return name + " (" + GetType().Name + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        /// <summary>
        /// A null original ends in a NullReferenceException once source is used, whereas Unity
        /// throws an ArgumentException for a null object to instantiate.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : original as GameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = source.CloneTree(map);
            foreach (KeyValuePair<object, object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, pair.Key.GetType(), map);
                }
            }
            copy.name = source.name + "(Clone)";
            Transform transform = copy.transform;
            if (parent != null)
            {
                transform.SetParent(parent, false);
            }
            else
            {
                transform.position = source.transform.position;
                transform.rotation = source.transform.rotation;
            }
            copy.RefreshTree();
            return (T)map[original];
        }

        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Host.DestroyLater(obj);
            }
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Component component in Host.Components)
            {
                T item = component as T;
                if (item != null && component.gameObject.InScene && component.gameObject.activeInHierarchy)
                {
                    found.Add(item);
                }
            }
            return found.ToArray();
        }

        internal virtual void DestroyNow()
        {
            IsDestroyed = true;
        }

        private static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
            {
                if (t == typeof(Component) || t == typeof(MonoBehaviour))
                {
                    continue;
                }
                bool standIn = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo field in t.GetFields(AllFields))
                {
                    if (field.IsInitOnly || field.IsDefined(typeof(NonSerializedAttribute), false) ||
                        (!standIn && !field.IsPublic && !field.IsDefined(typeof(SerializeField), false)))
                    {
                        continue;
                    }
                    object value;
                    if (TryCopy(field.GetValue(from), field.FieldType, map, out value))
                    {
                        field.SetValue(to, value);
                    }
                }
            }
        }

        private static bool TryCopy(object value, Type type, Dictionary<object, object> map, out object result)
        {
            result = value;
            if (type.IsValueType || type == typeof(string))
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                object mapped;
                if (value != null && map.TryGetValue(value, out mapped))
                {
                    result = mapped;
                }
                return true;
            }

            if (type.IsArray)
            {
                Array source = (Array)value;
                Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
                for (int i = 0; i < source.Length; i++)
                {
                    object item;
                    TryCopy(source.GetValue(i), type.GetElementType(), map, out item);
                    copy.SetValue(item, i);
                }
                result = copy;
                return true;
            }
            if (!type.IsDefined(typeof(SerializableAttribute), false))
            {
                return false;
            }
            // A null field of a serializable class stays null in the copy, whereas Unity's
            // serializer fills such a field with a new default instance.
            if (value != null)
            {
                result = Activator.CreateInstance(value.GetType(), true);
                CopyFields(value, result, value.GetType(), map);
            }
            return true;
        }
    }
}
