// Stand-in for Unity's UnityEngine.HideInInspectorAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HideInInspectorAttribute : Attribute
    {
        public HideInInspectorAttribute() { }
    }
}
