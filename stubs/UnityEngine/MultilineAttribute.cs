// Stand-in for Unity's UnityEngine.MultilineAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class MultilineAttribute : Attribute
    {
        public MultilineAttribute() { }
    }
}
