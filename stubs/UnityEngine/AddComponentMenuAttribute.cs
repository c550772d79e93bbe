// Stand-in for Unity's UnityEngine.AddComponentMenuAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }
}
