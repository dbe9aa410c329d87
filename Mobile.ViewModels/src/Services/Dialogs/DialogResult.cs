namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// The outcome of a dialog: whether the user confirmed it and, if so, the value chosen.
    /// </summary>
    public sealed class DialogResult<T>
    {
        public DialogResult(bool isSuccess, T value)
        {
            IsSuccess = isSuccess;
            Value = value;
        }

        public bool IsSuccess { get; }

        /// <summary>The chosen value; default when the dialog failed or was cancelled.</summary>
        public T Value { get; }
    }

    public static class DialogResult
    {
        public static DialogResult<T> Success<T>(T value) => new DialogResult<T>(true, value);

        public static DialogResult<T> Fail<T>() => new DialogResult<T>(false, default);
    }
}
