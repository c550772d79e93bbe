// Stand-in for Unity's UnityEngine.Serialization.FormerlySerializedAsAttribute (the files import the namespace).
using System;

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
    }
}
