// Stand-in for Unity's UnityEngine.SerializeFieldAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class SerializeFieldAttribute : Attribute
    {
        public SerializeFieldAttribute() { }
    }
}
