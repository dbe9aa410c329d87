/*
 * Obsolete spinner item view that gives its text view fixed ARGB colours and shows the item's
 * DisplayValue as text.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Controls.SizeControl;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
	[System.Obsolete]
	public sealed class DarkThemeTemporaryTextSpinnerItemView : BaseListItemView<DarkThemeTemporaryTextSpinnerItemView, SizeControlItem>
	{
		public DarkThemeTemporaryTextSpinnerItemView(IMvxLayoutInflaterHolder inflaterHolder, object dataContext,
			ViewGroup parent, int templateId) : base(inflaterHolder, dataContext, parent, templateId)
		{
			Initialize();
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<DarkThemeTemporaryTextSpinnerItemView, SizeControlItem> bindingSet)
		{
			base.CreateBindings(bindingSet);
			
			// If Content is not a TextView, the null-conditional calls leave the colours unset.
			var textView = Content as TextView;
			textView?.SetTextColor(Color.ParseColor("#99FFFFFF"));
			textView?.SetBackgroundColor(Color.ParseColor("#292929"));

			// One-way binding that writes DisplayValue through ToString, so a change in the view
			// model updates the text.
			bindingSet.BindOneWay(textView, (v, value) => v.Text = value.ToString(), vm => vm.DisplayValue);
		}
	}
}
