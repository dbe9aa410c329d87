/*
 * Binds one order row of the orders list to its order view model. CreateBindings maps the symbol,
 * size, distance and, when the layout has it, entry time to text views. It maps trade side with
 * order type, and symbol state, to image resources through converters, and wires the row and its
 * close icon to commands. Each time a row is attached to the window, a performance mark is logged.
 */
using System.Linq.Expressions;
using Android.Widget;
using Android.Util;
using AndroidX.RecyclerView.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Common.Domain.Application;
using Common.Domain.Symbols.SymbolStatus;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.ValueSources;
using Core.Binding.BindingContext;
using View = Android.Views.View;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Converters;
using Core.Binding.Converters;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders
{
	public class OrdersRecyclerViewHolder : BaseRecyclerViewHolder<IOrderViewModel>
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OrdersRecyclerViewHolder));

		public OrdersRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
		{
		}

		public override void OnAttachedToWindow()
		{
			base.OnAttachedToWindow();
			// This runs on every attach, not once per order, so a row that scrolls out of view and
			// back logs another mark.
			_logger.Info(PerformanceLogMark.OrderShownInOrdersList);
		}

		protected override void CreateBindings(View view, global::Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IOrderViewModel>, IOrderViewModel> bindingSet)
		{
			// Distance goes through the converter with format "{0:n1}", which gives one decimal
			// with group separators, so 1234.56 shows as 1,234.6 under an English culture.
			bindingSet
				.BindText(SymbolNameTextView, vm => vm.SymbolName)
                .BindText(QuantityTextView, vm => vm.FormattedSize.Value)
				.BindText(DistanceTextView, vm => vm.Distance, ValueToFormattedStringOrDashConverter.Instance, "{0:n1}");
			// This is bound only when the layout contains the view. Its format gives 24-hour time
			// followed by day.month.year.
			if (EntryTimeTextView != null)
			{
				bindingSet
					.BindText(EntryTimeTextView, vm => vm.OpenTime.Value, ValueToFormattedStringOrDashConverter.Instance, "{0:HH:mm dd.MM.yyyy}");
			}
			bindingSet
				.BindImageResourceFromId(TradeSideImageView, vm => vm.TradeSideAndOrderType, TradeSideAndOrderTypeToImageIdConverter.Instance)
                .BindImageResourceFromId(StatusImageView, vm => vm.SymbolStatus.Value.SymbolState, SymbolStateToImageIdConverter.Instance);
			// A tap on the whole row view runs the modify command, while the close icon takes
			// single and double taps and sends each to its own cancel command.
			bindingSet.BindClickAndEnability(view, vm => vm.ModifyPendingOrderCommand);
			bindingSet.BindDoubleClick(CloseButtonImageView, vm => vm.CancelOrderDoubleTapCommand)
				.BindSingleClickAndEnability(CloseButtonImageView, vm => vm.CancelOrderSingleTapCommand);
		}

		private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.SymbolNameTextView);

		private TextView QuantityTextView => FindViewById<TextView>(Resource.Id.QuantityTextView);

		private TextView DistanceTextView => FindViewById<TextView>(Resource.Id.DistanceTextView);

		private TextView EntryTimeTextView => FindViewById<TextView>(Resource.Id.EntryTimeTextView);

		private ImageView TradeSideImageView => FindViewById<ImageView>(Resource.Id.TradeSideImageView);

		private ImageView StatusImageView => FindViewById<ImageView>(Resource.Id.StatusImageView);

		private ImageView CloseButtonImageView => FindViewById<ImageView>(Resource.Id.CloseButtonImageView);
	}
}
