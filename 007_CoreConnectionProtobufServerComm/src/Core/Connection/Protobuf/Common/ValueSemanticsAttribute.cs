using System;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>How a field's value is meant: Optional says the field may be left out.</summary>
    public enum ValueSemanticsType
    {
        Optional
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ValueSemanticsAttribute : Attribute
    {
        public ValueSemanticsAttribute(ValueSemanticsType type)
        {
            Type = type;
        }

        public ValueSemanticsType Type { get; }
    }
}
