/*
 * A dialog fragment bound to its view model. Its recycler view lists the sorting choices, each row
 * built by the item holder below and bound to one item view model. Both the cancel button and a
 * touch outside the dialog run the view model's CancelCommand. Localize fills the title and the
 * cancel text from the localized strings. Each row shows its title on a radio button whose checked
 * state follows IsSelected, and a tap anywhere on the row runs SelectCommand.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.Button;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.List;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.List
{
    /// <summary>
    /// Dialog listing the ways to sort the strategies; picking one applies it, and cancelling or
    /// touching outside closes the dialog through the same command.
    /// </summary>
    [Preserve(AllMembers = true)]
    public sealed class SortStrategyProvidersDialogFragment : BaseDialogFragment<SortStrategyProvidersDialogFragmentViewModel>
    {
        protected override int LayoutId => Resource.Layout.sort_strategy_providers_dialog_fragment;

        /// <summary>
        /// Lets a touch outside count as cancelling; the TouchedOutside binding in CreateBindings
        /// routes that touch to CancelCommand.
        /// </summary>
        protected override bool IsTouchOutsideCancelable => true;

        /// <summary>
        /// These properties call FindViewById on every access rather than keeping the view.
        /// </summary>
        private DecoratedRecyclerView SortingTypesList => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);
        private TextView Title => FindViewById<TextView>(Resource.Id.title);
        private MaterialButton CancelButton => FindViewById<MaterialButton>(Resource.Id.cancelButton);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseDialogFragment<SortStrategyProvidersDialogFragmentViewModel>, SortStrategyProvidersDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Rows are made by handing each inflated row view and the binding context to a new
            // SortStrategyProvidersItemHolder.
            SortingTypesList.SetViewHolderCreator((itemView, context) => new SortStrategyProvidersItemHolder(itemView, context));
            // The cancel button's enabled state follows whether CancelCommand can run.
            bindingSet.BindItemsSource(SortingTypesList, vm => vm.Items)
                .BindClickAndEnability(CancelButton, vm => vm.CancelCommand);

            // The TouchedOutside event is bound by name, so the string must match the base
            // member's name; the touch then runs the same command as the cancel button.
            bindingSet.Bind(this).For(nameof(TouchedOutside))
                .To((SortStrategyProvidersDialogFragmentViewModel vm) => vm.CancelCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            Title.Text = MobileStrings.SortBy;
            CancelButton.Text = MobileStrings.Cancel;
        }
    }

    /// <summary>A sorting choice: its name with a radio button showing the current one.</summary>
    public class SortStrategyProvidersItemHolder : BaseRecyclerViewHolder<ISortingTypeItemViewModel>
    {
        public SortStrategyProvidersItemHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ISortingTypeItemViewModel>, ISortingTypeItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The click is bound to the whole row view rather than only the radio button, so a tap
            // anywhere on the row selects it, and the row's enabled state follows SelectCommand.
            bindingSet.BindText(SortingTypeRadioButton, vm => vm.Title)
                .BindChecked(SortingTypeRadioButton, vm => vm.IsSelected)
                .BindClickAndEnability(view, vm => vm.SelectCommand);
        }

        private RadioButton SortingTypeRadioButton => FindViewById<RadioButton>(Resource.Id.sortingTypeRadioButton);
    }
}
