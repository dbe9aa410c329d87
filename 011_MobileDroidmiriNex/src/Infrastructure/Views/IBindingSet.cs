namespace Mobile.Droid.miriNex.Infrastructure.Views
{
    /// <summary>
    /// The bindings one <see cref="IBindable{TViewModel}"/> declared; <see cref="Apply"/> makes them.
    /// </summary>
    public interface IBindingSet
    {
        void Apply();
    }
}
