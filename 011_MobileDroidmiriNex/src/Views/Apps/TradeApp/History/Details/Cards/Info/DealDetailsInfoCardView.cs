/*
 * Shows the info card of a deal's details by inflating one layout, binding its value text views
 * and visibility groups to an IDealDetailsInfoCardViewModel, and setting the static titles in
 * Localize. The status text is also colored from StatusValue. Two offset lists, closing and
 * closed-by, are filled from the sub view models' OffsetViewModels and drawn by
 * DealDetailsOffsettedDealViewHolder, with a dash shown in place of a list that is empty. Views
 * are found by id, so the layout and the id properties at the end must stay in step.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Deals;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.DealDetails.Info;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Info
{
	/// <summary>
	/// Registers the class under this Java name, which is the tag layout XML uses for the view;
	/// renaming it breaks any layout that refers to it.
	/// </summary>
	[Register("mirinex.DealDetailsInfoCardView")]
	public class DealDetailsInfoCardView : BindableView<DealDetailsInfoCardView, IDealDetailsInfoCardViewModel>
	{
		public DealDetailsInfoCardView(Context context, IAttributeSet attributeSet = null)
			: base(context, attributeSet)
		{

		}

		/// <summary>
		/// Every id read by the properties below must exist in this layout, or FindViewById returns
		/// null and the first binding or Localize line that touches it throws.
		/// </summary>
		protected override int LayoutId => Resource.Layout.v_deal_details_info_card;

		protected override void CreateBindings(BindingDescriptionSet<DealDetailsInfoCardView, IDealDetailsInfoCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			bindingSet
				.BindText(DealIdValueTextView, model => model.DealID)
				.BindText(StatusValueTextView, model => model.StatusString)
				.BindOneWay(StatusValueTextView, (v, status) => v.SetTextColor(ConvertDealStatusToColor(status, v)), m => m.StatusValue)
				.BindText(RequestingOrderValueTextView, model => model.RequestingOrder)
				.BindText(ResultingPositionValueTextView, model => model.ResultingPosition)
				.BindText(PositionImpactValueTextView, model => model.PositionImpact)
				.BindText(ChannelValueTextView, model => model.Channel)
				.BindText(LabelValueTextView, model => model.Label)
				.BindText(CommentValueTextView, model => model.Comment)
				.BindVisibility(ChannelGroup, model => model.IsChannelVisible)
				.BindOneWayCombining(ClosingDashTextView, (view, value) => view.Visibility = value, BooleanAndVisibilityCombiner.TrueToVisibleFalseToGone, m => m.ClosingDealsViewModel.IsEmpty, m => m.AreClosingDealsVisible)
				.BindVisibility(ClosedByDashTextView, m => m.ClosedByDealsViewModel.IsEmpty, TrueToVisibleFalseToInvisibleConverter.Instance)
				.BindVisibility(ClosingOffsetsRecyclerView, m => m.ClosingDealsViewModel.IsEmpty, FalseToVisibleTrueToGoneConverter.Instance)
				.BindVisibility(ClosedByOffsetsRecyclerView, m => m.ClosedByDealsViewModel.IsEmpty, TrueToInvisibleFalseToVisibleConverter.Instance)
				.BindVisibility(ClosingTitleTextView, model => model.AreClosingDealsVisible)
				.BindVisibility(ClosedByGroup, model => model.AreClosedByDealsVisible)
				.BindVisibility(RequestingOrderGroup, model => model.IsRequestingOrderVisible)
				.BindVisibility(PositionImpactGroup, model => model.IsPositionImpactVisible)
				.BindVisibility(LabelAndCommentGroup, model => model.AreLabelAndCommentVisible);

			// Both lists use the same holder type, and the creators are set before the items
			// sources are bound below so holders can be built for the first items delivered.
			ClosingOffsetsRecyclerView.SetViewHolderCreator((itemView, context) => new DealDetailsOffsettedDealViewHolder(itemView, context));
			ClosedByOffsetsRecyclerView.SetViewHolderCreator((itemView, context) => new DealDetailsOffsettedDealViewHolder(itemView, context));

			bindingSet
				.BindItemsSource(ClosingOffsetsRecyclerView, model => model.ClosingDealsViewModel.OffsetViewModels)
				.BindItemsSource(ClosedByOffsetsRecyclerView, model => model.ClosedByDealsViewModel.OffsetViewModels);
		}

		/// <summary>
		/// Filled and PartiallyFilled map to the theme's colorPrimary; every other status,
		/// including any value later added to DealStatus, falls to colorError. The view is passed
		/// so the color is resolved from that view's theme.
		/// </summary>
		private static Color ConvertDealStatusToColor(DealStatus status, View view)
		{
			return status switch
			{
				DealStatus.Filled or DealStatus.PartiallyFilled => view.GetMaterialColor(Resource.Attribute.colorPrimary),
				_ => view.GetMaterialColor(Resource.Attribute.colorError),
			};
		}

		protected override void Localize()
		{
			base.Localize();
			CardTitleView.Text = MobileStrings.Info;
			DealIdTitleTextView.Text = MobileStrings.DealID;
			StatusTitleTextView.Text = MobileStrings.Status;
			RequestingOrderTitleTextView.Text = MobileStrings.RequestingOrder;
			ResultingPositionTitleTextView.Text = MobileStrings.ResultingPosition;
			ChannelTitleTextView.Text = MobileStrings.Channel;
			LabelTitleTextView.Text = MobileStrings.Label;
			CommentTitleTextView.Text = MobileStrings.Comment;
			PositionImpactTitleTextView.Text = MobileStrings.PositionImpact;
			ClosingTitleTextView.Text = MobileStrings.Closing;
			ClosedByTitleTextView.Text = MobileStrings.ClosedBy;
			ClosingDashTextView.Text = MobileStrings.Dash;
			ClosedByDashTextView.Text = MobileStrings.Dash;
		}

		/// <summary>
		/// Each property calls FindViewById on every access instead of caching the view, so every
		/// read walks the view tree again.
		/// </summary>
		TextView CardTitleView => this.FindViewById<TextView>(Resource.Id.tv_deal_details_info_card_title);
		TextView DealIdTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_deal_id_title);
		TextView DealIdValueTextView => this.FindViewById<TextView>(Resource.Id.tv_deal_id_value);
		TextView StatusTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_status_title);
		TextView StatusValueTextView => this.FindViewById<TextView>(Resource.Id.tv_status_value);
		TextView ClosedByTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_closed_by);
		TextView ClosingTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_closing);
		TextView RequestingOrderTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_requesting_order_title);
		TextView RequestingOrderValueTextView => this.FindViewById<TextView>(Resource.Id.tv_requesting_order_value);
		TextView ResultingPositionTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_resulting_position_title);
		TextView ResultingPositionValueTextView => this.FindViewById<TextView>(Resource.Id.tv_resulting_position_value);
		TextView PositionImpactTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_position_impact_title);
		TextView PositionImpactValueTextView => this.FindViewById<TextView>(Resource.Id.tv_position_impact_value);
		TextView ChannelTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_channel_title);
		TextView ChannelValueTextView => this.FindViewById<TextView>(Resource.Id.tv_channel_value);
		TextView CommentTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_comment_title);
		TextView CommentValueTextView => this.FindViewById<TextView>(Resource.Id.tv_comment_value);
		TextView LabelTitleTextView => this.FindViewById<TextView>(Resource.Id.tv_label_title);
		TextView LabelValueTextView => this.FindViewById<TextView>(Resource.Id.tv_label_value);
		/// <summary>
		/// A ConstraintLayout Group sets the visibility of all the views it references, so one
		/// binding hides a title together with its value.
		/// </summary>
		Group ChannelGroup => this.FindViewById<Group>(Resource.Id.group_channel);
		Group ClosedByGroup => this.FindViewById<Group>(Resource.Id.group_closed_by);
		Group RequestingOrderGroup => this.FindViewById<Group>(Resource.Id.group_requesting_order);
		Group PositionImpactGroup => this.FindViewById<Group>(Resource.Id.group_position_impact);
		Group LabelAndCommentGroup => this.FindViewById<Group>(Resource.Id.group_label_and_comment);
		TextView ClosedByDashTextView => this.FindViewById<TextView>(Resource.Id.tv_closed_by_dash);
		TextView ClosingDashTextView => this.FindViewById<TextView>(Resource.Id.tv_closing_dash);
		DecoratedRecyclerView ClosedByOffsetsRecyclerView => this.FindViewById<DecoratedRecyclerView>(Resource.Id.rv_closed_by_offsets_list);
		DecoratedRecyclerView ClosingOffsetsRecyclerView => this.FindViewById<DecoratedRecyclerView>(Resource.Id.rv_closing_offsets_list);
	}
}
