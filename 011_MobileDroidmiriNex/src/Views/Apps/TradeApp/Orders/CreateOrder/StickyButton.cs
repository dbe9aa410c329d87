/*
 * Provides a two-line place-order button and a base fragment that wires it to a new-order view
 * model. StickyButton inflates its own layout and exposes its two text lines as properties. It
 * enables or disables itself together with both lines, and switches its background for the buy,
 * sell or disabled state. NewOrderTabFragmentBase binds the place-order command to the
 * StickyButton a subclass supplies or, if there is none, to a plain ConstraintLayout. For the
 * StickyButton it also feeds the second line from a description value and the background from the
 * trade side. Localization fills the first line with the place-order string.
 */
using System;
using AndroidX.Core.Content;
using Android.Content;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.ViewModels.Orders.Modify.Position;
using Fragment = AndroidX.Fragment.App.Fragment;
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Base;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.ValueSources;
using Android.Runtime;
using Android.Util;
using Android.Graphics.Drawables;
using AndroidX.ConstraintLayout.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    [Register("ctrader.StickyButton")]
    public sealed class StickyButton : FrameLayout
    {
        public StickyButton(Context context, IAttributeSet attrs = null)
            : base(context, attrs)
        {
            // Passing attachToRoot as true makes the layout's views children of this FrameLayout,
            // which lets the id lookups below find them.
            LayoutInflater.From(Context)?.Inflate(Resource.Layout.StickyButton, this, true);
        }

        private TextView FirstLineTextView => FindViewById<TextView>(Resource.Id.Styles_FirstLineTextView);

        private TextView SecondLineTextView => FindViewById<TextView>(Resource.Id.Styles_SecondLineTextView);

        /// <summary>
        /// If the layout lacks the text view, the getter yields null and the setter does nothing.
        /// </summary>
        public string FirstLineText
        {
            get => FirstLineTextView?.Text;
            set
            {
                if (FirstLineTextView != null) FirstLineTextView.Text = value;
            }
        }

        public string SecondLineText
        {
            get => SecondLineTextView?.Text;
            set
            {
                if (SecondLineTextView != null) SecondLineTextView.Text = value;
            }
        }

        /// <summary>
        /// Setting Enabled on the frame alone does not change its child views, so both text views
        /// are switched as well to follow the enabled state.
        /// </summary>
        public void SetEnabled(bool isEnabled)
        {
            Enabled = isEnabled;

            if (FirstLineTextView != null) FirstLineTextView.Enabled = isEnabled;
            if (SecondLineTextView != null) SecondLineTextView.Enabled = isEnabled;
        }

        /// <summary>
        /// Buy and Sell load rounded drawables, and Disabled replaces the background with a flat
        /// color from ButtonColor. Any other value leaves the background unchanged.
        /// </summary>
        public void UpdateBackgroundColor(StickyButtonState value)
        {
            switch (value)
            {
                case StickyButtonState.Buy:
                    SetDrawable(this, Resource.Drawable.Controls_Sticky_Button_Rounded_Buy);
                    break;
                case StickyButtonState.Sell:
                    SetDrawable(this, Resource.Drawable.Controls_Sticky_Button_Rounded_Sell);
                    break;
                case StickyButtonState.Disabled:
                    this.SetBackgroundColor(ButtonColor.GetDisabledButtonBackgroundColor(this));
                    break;
            }
        }

        /// <summary>
        /// ContextCompat.GetDrawable resolves the resource against the view's own context, so theme
        /// attributes in the drawable use that context's theme.
        /// </summary>
        private static void SetDrawable(View view, int drawableResourceId)
        {
            var drawable = ContextCompat.GetDrawable(view.Context, drawableResourceId);
            view.Background = drawable;
        }

        public void HideSecondLine()
        {
            SecondLineTextView.Visibility = ViewStates.Gone;
        }
    }

    public abstract class NewOrderTabFragmentBase<TViewModel> : TabFragment<TViewModel>
        where TViewModel : class, INewOrderTabViewModel
    {
        /// <summary>The place-order button: a StickyButton, or in the older layouts a plain ConstraintLayout (PlaceOrderButton).</summary>
        protected virtual StickyButton StickyButton => null;

        /// <summary>
        /// This is bound only when StickyButton is null.
        /// </summary>
        protected virtual ConstraintLayout PlaceOrderButton => null;

        protected override void CreateBindings(View view,
            BindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Without a StickyButton, PlaceOrderButton gets only the click and enabled bindings,
            // so no text or color follows the view model.
            if (StickyButton == null)
            {
                bindingSet.BindClickIgnoreQuickClick(PlaceOrderButton, vm => vm.PlaceOrderCommand)
                    .BindOneWayCanExecute(PlaceOrderButton, (v, value) => v.Enabled = value, vm => vm.PlaceOrderCommand);
                return;
            }

            // Enabled follows the command's CanExecute, the second line follows the description
            // value, and the background follows TradeSide. For example, TradeSide.Sell maps to
            // StickyButtonState.Sell, which loads the sell drawable.
            bindingSet.BindClickIgnoreQuickClick(StickyButton, vm => vm.PlaceOrderCommand)
                .BindOneWayCanExecute(StickyButton, (v, value) => v.SetEnabled(value), vm => vm.PlaceOrderCommand)
                .BindOneWay(StickyButton, (v, value) => v.SecondLineText = value,
                    vm => vm.PlaceOrderButtonDescriptionViewModel.Value)
                .BindOneWay(StickyButton,
                    (v, tradeSide) => v.UpdateBackgroundColor(ToStickyButtonState(tradeSide)), vm => vm.TradeSide);
        }

        /// <summary>
        /// Only Buy and Sell are mapped, and any other TradeSide throws. This mapping therefore
        /// never produces the Disabled state.
        /// </summary>
        private static StickyButtonState ToStickyButtonState(TradeSide tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy: return StickyButtonState.Buy;
                case TradeSide.Sell: return StickyButtonState.Sell;
                default: throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
            }
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Only the first line is localized here, because the second line comes from the
            // binding. Nothing is set when no StickyButton is supplied.
            StickyButton?.FirstLineText = MobileStrings.NewOrdersWindow_PlaceOrder;
        }

        /// <summary>
        /// The property is fixed at false and is not virtual, so subclasses cannot override it.
        /// </summary>
        public bool DoNotMoveRegion => false;
    }

    /// <summary>
    /// Adds no members. It only narrows the view model constraint to also require IViewModel and
    /// INewMarketOrderTabViewModelBase.
    /// </summary>
    public abstract class NewMarketOrderTabViewBase<TNewOrderTabViewModel> :
        NewOrderTabFragmentBase<TNewOrderTabViewModel>
        where TNewOrderTabViewModel : class, IViewModel, INewMarketOrderTabViewModelBase
    {
    }
}
