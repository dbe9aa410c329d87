namespace Mobile.ViewModels.Services
{
    /// <summary>
    /// Hides the soft keyboard of the screen shown now (UI thread).
    /// </summary>
    public interface IHideKeyboardUIThreadService
    {
        void HideKeyboard();
    }
}
