// Stand-in for Unity's UnityEngine.DisallowMultipleComponentAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DisallowMultipleComponentAttribute : Attribute
    {
        public DisallowMultipleComponentAttribute() { }
    }
}
