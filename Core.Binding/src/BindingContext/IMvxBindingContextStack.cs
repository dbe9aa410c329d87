namespace Core.Binding.BindingContext
{
    /// <summary>
    /// The binding contexts that are inflating views right now, innermost on top; views created
    /// during inflation find their context in <see cref="Current"/>.
    /// </summary>
    public interface IMvxBindingContextStack<TContext>
    {
        TContext Current { get; }

        void Push(TContext context);

        TContext Pop();
    }
}
