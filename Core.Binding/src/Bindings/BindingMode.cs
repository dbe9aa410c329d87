namespace Core.Binding.Bindings
{
    /// <summary>
    /// Which way values flow between a view model property and a view property.
    /// </summary>
    public enum BindingMode
    {
        /// <summary>The target binding's own <c>DefaultMode</c>.</summary>
        Default,
        TwoWay,
        OneWay,
        /// <summary>Set once when the data context is set; later source changes are ignored.</summary>
        OneTime,
        OneWayToSource,
        /// <summary>From the source to the target only: OneWay under the name some views use.</summary>
        Source = OneWay
    }
}
