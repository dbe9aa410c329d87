/*
 * Items control base that stacks item views from top to bottom by using a vertical LinearLayout as
 * its panel; subclasses still build each item's view.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Orientation = Android.Widget.Orientation;

namespace Mobile.Droid.miriNex.Views.Controls
{
  public abstract class VerticalItemsControl<TViewModel> : ItemsControl<TViewModel>
  {
    protected VerticalItemsControl(Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
    {
    }

    protected override ViewGroup CreateItemsPanel()
    {
      return new LinearLayout(Context)
      {
        Orientation = Orientation.Vertical
      };
    }
  }
}
