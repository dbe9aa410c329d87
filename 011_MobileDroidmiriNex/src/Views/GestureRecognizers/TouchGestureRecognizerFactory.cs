/*
 * Creates a TouchGestureRecognizer for an IView. The view must be an Android View, or the cast
 * throws InvalidCastException.
 */
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class TouchGestureRecognizerFactory : ITouchGestureRecognizerFactory
    {
        public ITouchGestureRecognizer Create(IView view)
        {
            return new TouchGestureRecognizer((Android.Views.View)view);
        }
    }
}
