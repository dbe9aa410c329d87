namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// The bindings one <see cref="IBindable{TViewModel}"/> declared; <see cref="Apply"/> makes them.
    /// </summary>
    public interface IBindingSet
    {
        void Apply();
    }
}
