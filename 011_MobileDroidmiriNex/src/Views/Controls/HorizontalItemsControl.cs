/*
 * Items controls that place their item views in a single horizontal LinearLayout. The non-generic
 * form builds each item view through a factory delegate supplied with SetViewFactory.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public abstract class HorizontalItemsControl<TViewModel> : ItemsControl<TViewModel>
	{
		protected HorizontalItemsControl(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override ViewGroup CreateItemsPanel()
		{
			return new LinearLayout(base.Context)
			{
				Orientation = Orientation.Horizontal
			};
		}
	}
	[Register("mirinex.HorizontalItemsControl")]
	public class HorizontalItemsControl : HorizontalItemsControl<object>
	{
		/// <summary>
		/// Null until SetViewFactory is called; a later call replaces the factory.
		/// </summary>
		private Func<object?, Context, global::Android.Views.View>? _viewModelToView;

		public HorizontalItemsControl(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public void SetViewFactory(Func<object?, Context, global::Android.Views.View> viewModelToView)
		{
			_viewModelToView = viewModelToView;
		}

		protected override global::Android.Views.View? CreateViewByViewModel(object viewModel)
		{
			Context context = base.Context;
			// Without a factory or a context, no view is created and null is returned.
			if (_viewModelToView == null || context == null)
			{
				return null;
			}
			return _viewModelToView(viewModel, context);
		}
	}
}
