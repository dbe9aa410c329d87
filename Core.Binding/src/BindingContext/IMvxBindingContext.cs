using System;

namespace Core.Binding.BindingContext
{
    /// <summary>
    /// Holds a view's data context and the bindings made against it; setting the data context
    /// passes it on to every binding.
    /// </summary>
    public interface IMvxBindingContext : Core.IDataContextConsumer, IDisposable
    {
        event EventHandler DataContextChanged;

        /// <summary>
        /// Adds a binding that follows the data context; it gets the current one at once.
        /// </summary>
        void RegisterBinding(Core.IDataContextConsumer binding);

        /// <summary>
        /// Disposes and forgets every binding; the data context stays.
        /// </summary>
        void ClearAllBindings();
    }
}
