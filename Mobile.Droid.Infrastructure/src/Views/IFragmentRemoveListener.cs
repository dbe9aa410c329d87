namespace Mobile.Droid.Infrastructure.Views
{
    /// <summary>
    /// A fragment that wants to know it is about to be removed from the back stack.
    /// </summary>
    public interface IFragmentRemoveListener
    {
        void OnFragmentRemove();
    }
}
