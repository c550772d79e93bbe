// Stand-in for Unity's UnityEngine.RequireComponentAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponentAttribute : Attribute
    {
        public RequireComponentAttribute(System.Type type) { }
        public RequireComponentAttribute(System.Type type, System.Type type2) { }
    }
}
