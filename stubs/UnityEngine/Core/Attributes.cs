// Stands in for the Unity engine's inspector attributes (SerializeField, Header, Tooltip) and UnityEngine.Serialization.FormerlySerializedAs.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }
}

namespace UnityEngine.Serialization
{
    // The game's files only name this namespace in a using (SimpleButton.cs) and put the attribute on nothing.
    public class FormerlySerializedAsAttribute : Attribute
    {
    }
}
