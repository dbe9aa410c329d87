using System;

namespace Mobile.Droid.miriNex
{
    /// <summary>Marks a class that needs no DoNotMoveRegion member (for the code tools that keep the member order).</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class IgnoreDoNoMoveRegionAttribute : Attribute
    {
    }
}
