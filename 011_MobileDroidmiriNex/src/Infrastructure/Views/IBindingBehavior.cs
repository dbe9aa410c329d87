using System;

namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// Keeps a bindable's bindings while it is shown; disposing drops them.
    /// </summary>
    public interface IBindingBehavior : IDisposable
    {
        /// <summary>
        /// Makes the bindings again, so every bound value is converted anew (e.g. after the culture changed).
        /// </summary>
        void InvalidateBindings();
    }
}
