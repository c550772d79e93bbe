// Stand-in for Unity's UnityEngine.ExecuteInEditModeAttribute: an inspector marker with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ExecuteInEditModeAttribute : Attribute
    {
        public ExecuteInEditModeAttribute() { }
    }
}
