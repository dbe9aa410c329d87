namespace Core.Binding.BindingContext
{
    /// <summary>
    /// A view, activity or fragment that owns a binding context.
    /// </summary>
    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; }
    }
}
