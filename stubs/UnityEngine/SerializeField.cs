// Stand-in for Unity's UnityEngine.SerializeField: a field Instantiate copies (the real engine is not available here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
