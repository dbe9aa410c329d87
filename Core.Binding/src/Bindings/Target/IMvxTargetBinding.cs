using System;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// The view side of one binding: takes values for the view and reports values the user changed.
    /// </summary>
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }

        BindingMode DefaultMode { get; }

        void SetValue(object value);

        /// <summary>
        /// Starts listening to the view; called only for modes that carry values back to the source.
        /// </summary>
        void SubscribeToEvents();

        event Action<object> ValueChanged;
    }
}
