/*
 * Creates a SingleTapGestureRecognizer for an IView. The view must be an Android View, or the cast
 * throws InvalidCastException.
 */
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
	public class SingleTapGestureRecognizerFactory : ISingleTapGestureRecognizerFactory
	{
		public ISingleTapGestureRecognizer Create(IView view)
		{
			return new SingleTapGestureRecognizer((Android.Views.View)view);
		}
	}
}
