// Stand-in for Unity's UnityEngine.TextAreaAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute() { }
    }
}
