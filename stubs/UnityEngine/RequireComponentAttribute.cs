// Stand-in for Unity's UnityEngine.RequireComponentAttribute: AddComponent adds the required
// components first, as Unity does.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponentAttribute : Attribute
    {
        public readonly Type[] types;

        public RequireComponentAttribute(Type type) { types = new[] { type }; }
    }
}
