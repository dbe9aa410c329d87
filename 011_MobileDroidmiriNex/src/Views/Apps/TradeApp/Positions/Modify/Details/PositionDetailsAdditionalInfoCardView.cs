/*
 * Shows a card of a position's additional information as three title and value rows: label,
 * comment and channel. The value texts are bound to the view model, while the header and the three
 * titles are fixed localized strings written in Localize. Each child view is looked up by id in
 * the layout named by LayoutId every time its property is read, so the properties cache nothing.
 * The channel row is shown or hidden as a unit through a ConstraintLayout group.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details
{
    /// <summary>
    /// The Register name is the Java type name Android uses when this view is referenced from a
    /// layout XML file.
    /// </summary>
    [Register("ctrader.PositionDetailsAdditionalInfoCardView")]
    public class PositionDetailsAdditionalInfoCardView : BindableView<PositionDetailsAdditionalInfoCardView, IPositionDetailsAdditionalInfoCardViewModel>
    {
        /// <summary>
        /// This (Context, IAttributeSet) signature is the one the layout inflater calls;
        /// attributeSet defaults to null for creation from code.
        /// </summary>
        public PositionDetailsAdditionalInfoCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        private TextView CardHeaderView => FindViewById<TextView>(Resource.Id.cardHeaderView);

        #region Label

        private TextView LabelTitle => FindViewById<TextView>(Resource.Id.labelTitle);

        private TextView LabelValue => FindViewById<TextView>(Resource.Id.labelValue);

        #endregion

        #region Comment

        private TextView CommentTitle => FindViewById<TextView>(Resource.Id.commentTitle);

        private TextView CommentValue => FindViewById<TextView>(Resource.Id.commentValue);

        #endregion

        #region Channel

        private TextView ChannelTitle => FindViewById<TextView>(Resource.Id.channelTitle);

        private TextView ChannelValue => FindViewById<TextView>(Resource.Id.channelValue);

        /// <summary>
        /// A ConstraintLayout group, so one visibility change hides or shows the channel title and
        /// value together.
        /// </summary>
        private Group ChannelGroup => FindViewById<Group>(Resource.Id.channelGroup);

        #endregion

        protected override int LayoutId => Resource.Layout.view_position_details_additional_info;

        protected override void CreateBindings(BindingDescriptionSet<PositionDetailsAdditionalInfoCardView, IPositionDetailsAdditionalInfoCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(LabelValue, vm => vm.Label)
                      .BindText(CommentValue, vm => vm.Comment)
                      .BindText(ChannelValue, vm => vm.Channel);

            // The channel row's visibility follows IsChannelVisible for as long as the binding
            // lives, not just once at setup.
            bindingSet.BindVisibility(ChannelGroup, vm => vm.IsChannelVisible);
        }

        /// <summary>
        /// Only titles are written here; every value text comes from the bindings above, so each
        /// TextView has a single source of text.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            CardHeaderView.Text = MobileStrings.AdditionalInfo;
            LabelTitle.Text = MobileStrings.Label;
            CommentTitle.Text = MobileStrings.Comment;
            ChannelTitle.Text = MobileStrings.Channel;
        }
    }
}
