using System;
using System.Reflection;

namespace Mobile.LocalizedStrings.Application
{
    /// <summary>
    /// Ties an enum member to a string: <see cref="ResourceType"/> is a strings class and
    /// <see cref="Key"/> the name of its static string property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class LocalizedAttribute : Attribute
    {
        public LocalizedAttribute(Type resourceType, string key)
        {
            ResourceType = resourceType;
            Key = key;
        }

        public Type ResourceType { get; }

        public string Key { get; }

        /// <summary>The string that <see cref="Key"/> names; the key itself when the class has no such string.</summary>
        public string Text =>
            ResourceType.GetProperty(Key, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) as string ?? Key;
    }

    /// <summary>The application's base strings that attributes refer to by key.</summary>
    public static class BaseLocalizedStrings
    {
        public static string tradeCommandState_InProgress => "In progress";
        public static string tradeCommandState_Complete => "Complete";
        public static string tradeCommandState_PartialFill => "Partial fill";
        public static string tradeCommandState_Error => "Error";
    }
}

namespace Mobile.LocalizedStrings.Protocol
{
    /// <summary>Strings for protocol states that attributes refer to by key.</summary>
    public static class ProtocolLocalizedStrings
    {
        public static string orderRejectedLabel => "Rejected";
    }
}

namespace Mobile.LocalizedStrings.Resources
{
    /// <summary>Strings that are not translated (income bands in euro).</summary>
    public static class StaticStrings
    {
        public static string AnnualIncome_Range4 => "EUR 100 001 - 250 000";
        public static string AnnualIncome_Range5 => "EUR 250 001 - 500 000";
        public static string AnnualIncome_Range6 => ">EUR 500 000";
    }
}
