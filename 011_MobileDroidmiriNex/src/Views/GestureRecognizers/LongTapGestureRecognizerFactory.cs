using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    /// <summary>
    /// The cast throws if the given IView is not an Android View.
    /// </summary>
    public sealed class LongTapGestureRecognizerFactory : ILongTapGestureRecognizerFactory
    {
        public ILongTapGestureRecognizer Create(IView view)
        {
            return new LongTapGestureRecognizer((Android.Views.View)view);
        }
    }
}
