using Android.Content;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
  /// <summary>
  /// Special UI for representing items stacked on top of each other like the layers of a layered drawable
  /// </summary>
  /// <typeparam name="TViewModel">The view model type of the items</typeparam>
  public abstract class LayeredItemsControl<TViewModel> : ItemsControl<TViewModel>
  {
    protected LayeredItemsControl(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
    {
    }

    protected override ViewGroup CreateItemsPanel()
    {
      return new FrameLayout(Context);
    }
  }
}
