using System.ComponentModel;

namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// One value a view binds as "X.Value"; PropertyChanged tells the binding when it changes.
    /// </summary>
    public interface IValueViewModel<out T> : INotifyPropertyChanged
    {
        T Value { get; }
    }
}
