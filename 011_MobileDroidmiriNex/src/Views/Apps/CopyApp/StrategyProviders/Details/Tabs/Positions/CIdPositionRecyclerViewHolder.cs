/*
 * Binds one row of a positions list to its view model: symbol, trade-side icon, volume, profit
 * with a sign-based color, and a tap that runs the details command. The base holder calls
 * CreateBindings with a fluent binding set. Each child view is looked up again on every property
 * access. The price and entry-time fields are bound only when that lookup finds them, so a row
 * view without them still binds everything else.
 */
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Self.Resources;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
	public sealed class CIdPositionRecyclerViewHolder : BaseRecyclerViewHolder<ICIdPositionViewModel>
	{
		public CIdPositionRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ICIdPositionViewModel>, ICIdPositionViewModel> set)
		{
			base.CreateBindings(view, set);
			set.BindText(SymbolNameTextView, vm => vm.SymbolName, Core.Binding.Bindings.BindingMode.OneWay);
			set.BindImageResourceFromId(TradeSideImageView, vm => vm.TradeSide, TradeSideToImageIdConverter.Instance);
			// Volume is turned into text by the decimal-to-string converter; OneWay means only
			// view-model changes reach the view, never the reverse.
			set.BindText(SizeTextView, vm => vm.Volume, Mobile.ViewModels.Converters.DecimalToStringConverter.Instance, null, null, Core.Binding.Bindings.BindingMode.OneWay);
			set.BindText(ProfitTextView, vm => vm.Profit, Mobile.ViewModels.Converters.DecimalToStringConverter.Instance, null, null, Core.Binding.Bindings.BindingMode.OneWay);
			// Profit is bound twice, once as text and once as a text color chosen from the value's
			// sign, so a change in profit updates both together.
			set.BindTextColorResourceId(ProfitTextView, vm => vm.Profit, ValueSignToColorConverter.Instance);
			// The click is bound on the whole row view, not on a child, so a tap anywhere on the
			// row runs ShowDetailsCommand.
			set.BindClick(view, vm => vm.ShowDetailsCommand);

			// The lookup can return null here, so these two bindings are guarded; unlike the
			// fields above, they use Default rather than OneWay mode.
			if (PriceTextView != null)
				set.BindText(PriceTextView, vm => vm.EntryPrice, Mobile.ViewModels.Converters.DecimalToStringConverter.Instance, null, null, Core.Binding.Bindings.BindingMode.Default);
			if (EntryTimeTextView != null)
				set.BindText(EntryTimeTextView, vm => vm.OpenDateTime, Mobile.ViewModels.Converters.ValueToFormattedStringOrDashConverter.Instance, "{0:HH:mm dd.MM.yyyy}", null, Core.Binding.Bindings.BindingMode.Default);
		}

		/// <summary>
		/// Expression-bodied, so no view reference is cached; the declared type is TextView, while
		/// the lookup asks for the AppCompat subtype.
		/// </summary>
		TextView SymbolNameTextView => FindViewById<AppCompatTextView>(2131231467);
		ImageView TradeSideImageView => FindViewById<AppCompatImageView>(2131231468);
		
		TextView SizeTextView => FindViewById<AppCompatTextView>(2131231466);
		TextView ProfitTextView => FindViewById<AppCompatTextView>(2131231465);
		TextView PriceTextView => FindViewById<AppCompatTextView>(2131231464);
		TextView EntryTimeTextView => FindViewById<AppCompatTextView>(2131231463);
	}
}
