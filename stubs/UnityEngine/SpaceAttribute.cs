// Stand-in for Unity's UnityEngine.SpaceAttribute, inspector layout only (the real engine is not available here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute()
        {
        }

        public SpaceAttribute(float height)
        {
        }

        public int order { get; set; }
    }
}
