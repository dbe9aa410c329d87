namespace Core.Binding.Core
{
    /// <summary>
    /// Anything that takes a data context: binding contexts, list item views, bindings.
    /// </summary>
    public interface IDataContextConsumer
    {
        object DataContext { get; set; }
    }
}
