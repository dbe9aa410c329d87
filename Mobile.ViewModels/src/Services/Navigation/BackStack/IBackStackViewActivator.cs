namespace Mobile.ViewModels.Services.Navigation.BackStack
{
    /// <summary>
    /// Creates the view of a back stack item.
    /// </summary>
    public interface IBackStackViewActivator
    {
        IBackStackView Create(IBackStackItem backStackItem);
    }
}
