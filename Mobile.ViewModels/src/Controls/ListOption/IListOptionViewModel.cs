namespace Mobile.ViewModels.Controls.ListOption
{
    /// <summary>An option of a combo box or list: its text and whether it can be picked.</summary>
    public interface IListOptionViewModel
    {
        string Title { get; }
        bool IsDisabled { get; }
    }

    /// <summary>An option that stands for a value.</summary>
    public interface IListOptionViewModelWithValue<out T> : IListOptionViewModel
    {
        T Value { get; }
    }

    public sealed class ListOptionViewModelWithValue<T> : IListOptionViewModelWithValue<T>
    {
        public ListOptionViewModelWithValue(T value, string title, bool isDisabled = false)
        {
            Value = value;
            Title = title;
            IsDisabled = isDisabled;
        }

        public T Value { get; }
        public string Title { get; }
        public bool IsDisabled { get; }

        public override string ToString() => Title;
    }
}
