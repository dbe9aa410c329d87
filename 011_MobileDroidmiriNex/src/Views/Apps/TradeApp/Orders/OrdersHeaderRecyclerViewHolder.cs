/*
 * Fills the column-header row of the orders list with localized captions. The holder is typed to
 * the tab view model but binds nothing. All of its work is in Localize, which runs the base
 * localization first and then sets each header TextView's text. Views are looked up by resource id
 * on every property access and are not cached.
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
	public class OrdersHeaderRecyclerViewHolder : BaseRecyclerViewHolder<IOrdersTabViewModel>
	{
		public OrdersHeaderRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
			: base(itemView, context)
		{
		}

		protected override void Localize(View view)
		{
			base.Localize(view);
			ColumnHeaderSymbol.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
			ColumnHeaderSize.Text = MobileStrings.Size;
			ColumnHeaderSide.Text = MobileStrings.Side;
			ColumnHeaderDistance.Text = MobileStrings.Distance;
			// FindViewById yields null when the id is absent from the inflated layout, so this
			// check lets the holder serve a layout without an entry-time column. The other headers
			// are dereferenced without a check, so the layout must contain them.
			if (ColumnHeaderEntryTime != null)
			{
				ColumnHeaderEntryTime.Text = MobileStrings.EntryTime;
			}
		}

		private TextView ColumnHeaderSymbol => FindViewById<TextView>(Resource.Id.ColumnHeaderSymbolTextView);

		private TextView ColumnHeaderSize => FindViewById<TextView>(Resource.Id.ColumnHeaderQuantityTextView);

		private TextView ColumnHeaderSide => FindViewById<TextView>(Resource.Id.ColumnHeaderSideTextView);

		private TextView ColumnHeaderDistance => FindViewById<TextView>(Resource.Id.ColumnHeaderDistanceTextView);

		private TextView ColumnHeaderEntryTime => FindViewById<TextView>(Resource.Id.ColumnHeaderEntryTimeTextView);
	}
}
