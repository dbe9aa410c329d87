/*
 * Shows an order's entry price field, the distance value and a dropdown for choosing the order
 * trigger method. Prebind first copies the view model's pip size, trigger methods, selection and
 * HasTriggerSide straight onto the views. CreateBindings then keeps them in sync. The
 * ShowTriggerSide property also drives the dropdown's visibility, and that value is applied again
 * once the layout is ready. Child views are looked up by id on every access, so they are null
 * until the layout has been inflated.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Common.Domain.Trading.Protection;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Views;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Controls.ListOption;
using System;
using AppContext = Android.Content.Context;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.EntryPriceControl")]
    public sealed class EntryPriceControl : BindableView<EntryPriceControl, IEntryPriceViewModel>
    {
        #region Fields

        /// <summary>
        /// Backing value for ShowTriggerSide; it defaults to false, so the dropdown is hidden
        /// unless a caller turns it on.
        /// </summary>
        private bool _showTriggerSide;

        #endregion

        #region Constructors

        public EntryPriceControl(AppContext context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        #endregion

        #region Components overrides

        public override InflatePriority InflatePriority => InflatePriority.Low;

        #endregion

        #region Properties

        public bool ShowTriggerSide
        {
            get => _showTriggerSide;
            // The setter applies the value at once when the dropdown already exists, and
            // OnLayoutReady applies it again later if the layout was not yet inflated.
            set
            {
                _showTriggerSide = value;
                UpdateTriggerSideVisibility();
            }
        }

        #endregion

        #region Overrides

        protected override int LayoutId => Resource.Layout.order_entry_price;

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();
            UpdateTriggerSideVisibility();
        }

        /// <summary>
        /// The null check covers calls made before the layout exists, such as a ShowTriggerSide
        /// assignment from XML or code during construction.
        /// </summary>
        private void UpdateTriggerSideVisibility()
        {
            if (TextInputLayoutDropDown != null)
                TextInputLayoutDropDown.Visibility = ShowTriggerSide.ToViewState();
        }

        protected override void CreateBindings(BindingDescriptionSet<EntryPriceControl, IEntryPriceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The distance is formatted by DecimalToStringConverter, with "-" passed as the
            // binding's final argument.
            bindingSet.BindText(DistanceValueTextView, vm => vm.Distance.Value, DecimalToStringConverter.Instance, null, "-");
            // Three bindings on the price control are chained: decimal places from the digits
            // info, the price itself with validation (pip size supplied alongside it), then the
            // default price.
            bindingSet.BindProperty(PriceNumericControl, v => v.MaxDigitsAfterDot, vm => vm.DigitsInfoViewModel.Value.Digits).BindWithValidation(PriceNumericControl, vm => vm.Price, null, vm => vm.PipSize)
                .BindProperty(PriceNumericControl, v => v.DefaultValue, vm => vm.DefaultPrice);

            // The trigger method list and the selected method both follow the view model, so a
            // choice made in the dropdown goes back to SelectedTriggerMethod.
            bindingSet.BindItemsSourceAndSelectedItem(TextInputLayoutDropDown, vm => vm.TriggerMethods, vm => vm.SelectedTriggerMethod);
            bindingSet.BindVisibility(TextInputLayoutDropDown, vm => vm.HasTriggerSide, TrueToVisibleFalseToGoneConverter.Instance);
        }

        protected override void Localize()
        {
            base.Localize();

            PriceNumericControl.Hint = MobileStrings.EntryPrice;
            TextInputLayoutDropDown.SetHint(MobileStrings.TriggerSide);
            DistanceTextView.Text = $"{MobileStrings.Distance}:";
        }

        public override BindMode Prebind(IEntryPriceViewModel viewModel)
        {
            base.Prebind(viewModel);

            PriceNumericControl.StepSize = viewModel.PipSize;
            // Each dropdown row is a PlainTextSpinnerItemView showing the option's Title. The
            // second lambda turns a selected item into that same Title string.
            TextInputLayoutDropDown.Setup((inflater, dataContext, parent, layoutId) =>
                PlainTextSpinnerItemView<IListOptionViewModelWithValue<OrderTriggerMethod>, string>.CreateAndInitialize(
                    inflater, dataContext, parent, layoutId,
                    o => o.Title),
                s => ((IListOptionViewModelWithValue<OrderTriggerMethod>)s).Title);

            TextInputLayoutDropDown.ItemsSource = viewModel.TriggerMethods;
            TextInputLayoutDropDown.SelectedItem = viewModel.SelectedTriggerMethod;

            // HasTriggerSide is applied here as well as in CreateBindings, so the dropdown starts
            // in the right state before the bindings run: false gives Gone, not Invisible.
            TextInputLayoutDropDown.Visibility = TrueToVisibleFalseToGoneConverter.Instance.Convert(viewModel.HasTriggerSide);

            return BindMode.Bind;
        }

        #endregion

        #region Properties

        private TextInputLayoutDropDown TextInputLayoutDropDown => FindViewById<TextInputLayoutDropDown>(Resource.Id.target_trigger_type);

        private MaterialIncrementableNumericControl PriceNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.target_price);

        private TextView DistanceTextView => FindViewById<TextView>(Resource.Id.target_distance_title);

        private TextView DistanceValueTextView => FindViewById<TextView>(Resource.Id.target_distance);

        #endregion
    }
}
