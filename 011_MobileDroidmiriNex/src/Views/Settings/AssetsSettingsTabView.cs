/*
 * Shows the asset-class settings tab as a recycler list, with one row per item of the view model's
 * Assets collection. Each row shows the asset class name and a combo box of its allowed trading
 * modes, bound to the selected trading option. The fragment binds the collection to the list and
 * registers a creator so that every row gets an AssetClassSettingsRecyclerViewHolder. The holder
 * finds the combo box once and keeps it, so its item display is set up only once.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.AssetClass;
using Mobile.ViewModels.Settings.AssetsSettings;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;

namespace Mobile.Droid.miriNex.Views.Settings
{
    /// <summary>
    /// Row holder for one AssetClassSettingsViewModel, with its name text and its trading-mode
    /// combo box.
    /// </summary>
    public class AssetClassSettingsRecyclerViewHolder : BaseRecyclerViewHolder<AssetClassSettingsViewModel>
    {
        /// <summary>
        /// Stays null until AssetClassOptionComboBox is first read, and is then reused.
        /// </summary>
        private ComboBox? _assetClassOptionComboBox;

        public AssetClassSettingsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View? view, BindingDescriptionSet<BaseRecyclerViewHolder<AssetClassSettingsViewModel>, AssetClassSettingsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Fills the combo box from AllowedTradingModes and binds the chosen entry to
            // SelectedTradingOption.
            bindingSet.BindText(NameTextView, vm => vm.Name)
                .BindComboBox(AssetClassOptionComboBox, vm => vm.AllowedTradingModes, vm => vm.SelectedTradingOption);
        }

        /// <summary>
        /// Checks the cached field first, so the lookup and the SetPlainTextItemView setup run only
        /// on the first read for this holder.
        /// </summary>
        private ComboBox AssetClassOptionComboBox
        {
            get
            {
                if (_assetClassOptionComboBox != null)
                {
                    return _assetClassOptionComboBox;
                }
                
                _assetClassOptionComboBox = FindViewById<ComboBox>(Resource.Id.assetClassOptionComboBox);
                // Shows each option's Title as plain text in the combo box items.
                _assetClassOptionComboBox.Adapter.SetPlainTextItemView((IListOptionViewModelWithValue<AssetClassTradingMode> wrapper) => wrapper.Title);

                return _assetClassOptionComboBox;
            }
        }

        /// <summary>
        /// Unlike the combo box, this is not cached and runs FindViewById on every read.
        /// </summary>
        private TextView NameTextView => FindViewById<TextView>(Resource.Id.nameTextView);
    }
    
    public class AssetsSettingsTabView : TabFragment<AssetsSettingsTabViewModel>
    {
        protected override int LayoutId => Resource.Layout.AssetsSettingsTabView;

        private DecoratedRecyclerView AssetsList => FindViewById<DecoratedRecyclerView>(Resource.Id.assetsList);

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<AssetsSettingsTabViewModel>, AssetsSettingsTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each element of Assets becomes one row of the list.
            bindingSet.BindItemsSource(AssetsList, vm => vm.Assets);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Without this creator the list would not know to build
            // AssetClassSettingsRecyclerViewHolder rows.
            AssetsList.SetViewHolderCreator((itemView, context) =>
            {
                return new AssetClassSettingsRecyclerViewHolder(itemView, context);
            });
        }
    }
}
