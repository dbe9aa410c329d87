/*
 * Holds a fallback card for blotter items of an unrecognized type. It shows the event type through
 * a format string, the item time, and a fixed disclaimer.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.Blotter.Items.Unknown;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter
{
	public class UnknownBlotterItemViewHolder : BaseRecyclerViewHolder<IUnknownBlotterItemViewModel>
	{
		public UnknownBlotterItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
		{
		}
		
		protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IUnknownBlotterItemViewModel>,IUnknownBlotterItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			
			// StringFormatConverter puts the event type into the pattern, so a value of 7 would
			// read "Unknown event type: 7".
			bindingSet
				.BindText(TitleTextView, vm => vm.ProtocolEventType, StringFormatConverter.Instance, "Unknown event type: {0}")
				.BindText(TimeTextView, vm => vm.TimeViewModel.Value);
		}
		
		protected override void Localize(View view)
		{
			base.Localize(view);
			// This text is a fixed English literal, not an entry from the localized strings table,
			// so it does not change with the culture.
			DisclaimerTextView.Text = "Unknown cards are shown in test tools mode only";
		}
		
		private TextView DisclaimerTextView
		{
			get { return FindViewById<TextView>(2131234072); }
		}
		
		private TextView TitleTextView
		{
			get { return FindViewById<TextView>(2131234074); }
		}
		
		private TextView TimeTextView
		{
			get { return FindViewById<TextView>(2131234073); }
		}
	}
}
