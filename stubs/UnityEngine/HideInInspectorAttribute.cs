// Stand-in for Unity's UnityEngine.HideInInspectorAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class HideInInspectorAttribute : Attribute
    {
        public HideInInspectorAttribute() { }
    }
}
