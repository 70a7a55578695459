// Stand-in for Unity's UnityEngine.RequireComponent: AddComponent adds the missing concrete components first (the real engine is not available here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
            Type = requiredComponent;
        }

        internal Type Type { get; private set; }
    }
}
