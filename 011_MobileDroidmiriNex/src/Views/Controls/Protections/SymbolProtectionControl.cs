/*
 * Shared base for Android protection editors, with the concrete subclass passed back as TView. It
 * inflates symbol_protection_view and binds the enable checkbox and the content visibility to
 * IsEnabled. It binds the pips input to PipsValue with validation and to PipsDefaultValue, fills
 * the estimated price field one way, and binds the balance percent and gross profit labels.
 * Subclasses supply Header, which becomes the checkbox label in Localize, and they can call
 * ShowDistanceViews to reveal the estimated distance section.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Localization;
using System.Linq.Expressions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{
    public abstract class SymbolProtectionControl<TView, TViewModel> : BindableView<TView, TViewModel>
        where TView : SymbolProtectionControl<TView, TViewModel>
        where TViewModel : class, ISymbolProtectionViewModel
    {
        protected SymbolProtectionControl(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Highest;

        protected override int LayoutId => Resource.Layout.symbol_protection_view;

        protected abstract string Header { get; }

        /// <summary>
        /// This is protected so subclasses decide when the estimated distance section appears. This
        /// class never changes that container's visibility otherwise.
        /// </summary>
        protected void ShowDistanceViews()
        {
            this.EstimatedDistanceDetailsContainer.NotNull().Visibility = ViewStates.Visible;
        }

        protected override void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindVisibility(Content, vm => vm.IsEnabled)
                .BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled)
                .BindWithValidation(IncrementableNumericControl, nameof(IncrementableNumericControl.PipsValue), vm => vm.PipsValue)
                .BindProperty(IncrementableNumericControl, v => v.DefaultValue, vm => vm.PipsDefaultValue)
                .BindOneWay(EstimatedPriceTextInputEditText, (v, value) => v.Text = value.ToString(), model => model.EstimatedPriceViewModel.Value)

                .BindText(BalanceTextView, vm => vm.BalancePercent.Value)
                .BindText(ProfitTextView, vm => vm.GrossProfit)
                ;
        }

        protected override void Localize()
        {
            base.Localize();

            this.BalanceHeaderTextView.Text = $"{MobileStrings.Balance}:";
            this.ProfitHeaderTextView.Text = $"{MobileStrings.Protection_GrossProfit}:";
            this.EstimatedDistanceHeaderTextView.Text = $"{MobileStrings.EstimatedDistanceShort}:";
            this.EstimatedPriceTextInputLayout.Hint = MobileStrings.EstimatedPriceShort;
            // The pips hint comes from the broker-specific strings provider, resolved through
            // RootResolver on every Localize call, not from MobileStrings.
            this.IncrementableNumericControl.Hint = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;

            // Header is abstract, so each subclass gives the checkbox its own label.
            this.IsEnabledCheckBox.Text = Header;
        }

        /// <summary>
        /// This fills the balance and profit labels straight from the view model and discards the
        /// base result, always returning BindMode.BindOnly. If BalancePercent is null, the ?. gives
        /// null text instead of throwing.
        /// </summary>
        public override BindMode Prebind(TViewModel viewModel)
        {
            base.Prebind(viewModel);

            this.BalanceTextView.Text = viewModel.BalancePercent?.Value;
            this.ProfitTextView.Text = viewModel.GrossProfit;

            return BindMode.BindOnly;
        }

        /// <summary>
        /// Each of these properties looks up its view by id on every access, and none of them are
        /// cached.
        /// </summary>
        private View EstimatedDistanceDetailsContainer => FindViewById<View>(Resource.Id.estimated_updown_container);

        private TextInputEditText EstimatedPriceTextInputEditText => FindViewById<TextInputEditText>(Resource.Id.estimated_edittext);

        private TextView EstimatedDistanceHeaderTextView => FindViewById<TextView>(Resource.Id.estimated_dis_textview);

        private TextView ProfitHeaderTextView => FindViewById<TextView>(Resource.Id.profit_header_textview);

        private TextView BalanceHeaderTextView => FindViewById<TextView>(Resource.Id.balance_header_textview);

        private TextView BalanceTextView => FindViewById<TextView>(Resource.Id.balance_textview);

        private TextView ProfitTextView => FindViewById<TextView>(Resource.Id.profit_textview);

        private TextInputLayout EstimatedPriceTextInputLayout => FindViewById<TextInputLayout>(Resource.Id.estimated_head_textinputlayout);

        private View Content => FindViewById(Resource.Id.content);

        protected CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.isEnabledCheckBox);

        private MaterialIncrementableNumericControl IncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.incrementable_keyboard_view);
    }
}
