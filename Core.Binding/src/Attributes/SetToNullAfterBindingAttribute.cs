using System;

namespace Core.Binding.Attributes
{
    /// <summary>
    /// Marks a bound view property (DataContext, ItemsSource…) that holds a view model and is to be let go once the view's bindings are cleared.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class SetToNullAfterBindingAttribute : Attribute
    {
    }
}
