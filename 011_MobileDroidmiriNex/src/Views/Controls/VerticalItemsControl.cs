/*
 * Non-generic vertical items control whose item views come from a factory supplied at runtime
 * through SetViewFactory. Until a factory is set, or while there is no context, it returns null
 * for each item.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls
{
  [Register("ctrader.VerticalItemsControl")]
  public class VerticalItemsControl : VerticalItemsControl<object>
  {
    private Func<object, Context, View> _viewModelToView;

    public VerticalItemsControl(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    public void SetViewFactory(Func<object, Context, View> viewModelToView)
    {
      _viewModelToView = viewModelToView;
    }
    
    protected override View CreateViewByViewModel(object viewModel)
    {
      var context = Context;
      if (_viewModelToView == null || context == null)
        return null;

      return _viewModelToView(viewModel, context);
    }
  }
}
