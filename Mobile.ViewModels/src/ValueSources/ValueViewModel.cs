using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.ValueSources
{
    /// <summary>
    /// A value the owning view model sets; the bound views follow it.
    /// </summary>
    public class ValueViewModel<T> : NotifyPropertyChangedBase, IValueViewModel<T>
    {
        private T _value;

        public ValueViewModel(T value = default)
        {
            _value = value;
        }

        public T Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
