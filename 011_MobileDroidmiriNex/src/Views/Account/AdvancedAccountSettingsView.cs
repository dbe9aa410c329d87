/*
 * A collapsible settings panel bound to an IAdvancedAccountSettingsViewModel. Tapping the title
 * group runs the view model's toggle command. The view model's IsExpanded flag then shows or hides
 * the collapsible group and picks the arrow drawable. Inside the panel, the account type and
 * leverage combo boxes are bound to item lists and selected values, and a swap-free checkbox is
 * bound to the view model. OnLayoutReady sets how the combo box items are drawn, and Localize
 * fills the static labels.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.CreateAccount;
using Mobile.ViewModels.Controls.ListOption;

namespace Mobile.Droid.miriNex.Views.Account
{
	/// <summary>
	/// The Register attribute gives the class a Java name, so layout XML can refer to it by that
	/// name.
	/// </summary>
	[Register("mirinex.AdvancedAccountSettingsView")]
	public class AdvancedAccountSettingsView : BindableConstraintView<AdvancedAccountSettingsView, IAdvancedAccountSettingsViewModel>
	{
		/// <summary>
		/// Android calls this (Context, IAttributeSet) constructor when it inflates the view from
		/// XML.
		/// </summary>
		public AdvancedAccountSettingsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		/// <summary>
		/// These properties call FindViewById on every access instead of caching the view, so they
		/// return null until the layout holds that id.
		/// </summary>
		private ImageView ArrowImageView => FindViewById<ImageView>(Resource.Id.arrowImageView);
		private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
		private TextView AccountTypeTitleTextView => FindViewById<TextView>(Resource.Id.accountTypeTitleTextView);
		private ComboBox AccountTypeComboBox => FindViewById<ComboBox>(Resource.Id.accountTypeComboBox);
		private TextView LeverageTitleTextView => FindViewById<TextView>(Resource.Id.leverageTitleTextView);
		private ComboBox LeverageComboBox => FindViewById<ComboBox>(Resource.Id.leverageComboBox);
		private CheckBox SwapFreeCheckbox => FindViewById<CheckBox>(Resource.Id.swapFreeCheckbox);
		private LinearLayout CollapsibleGroup => FindViewById<LinearLayout>(Resource.Id.collapsibleGroup);
		private FrameLayout TitleGroup => FindViewById<FrameLayout>(Resource.Id.titleGroup);
		protected override int LayoutId => Resource.Layout.advanced_account_settings_view;

		protected override void CreateBindings(BindingDescriptionSet<AdvancedAccountSettingsView, IAdvancedAccountSettingsViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The account type label and its combo box share one visibility flag, so they appear
			// and disappear together. The checked state and the visibility of the swap-free
			// checkbox come from two separate view model properties.
			bindingSet
				.BindVisibility(AccountTypeTitleTextView, vm => vm.IsAccountArrangementTypeVisible)
				.BindVisibility(AccountTypeComboBox, vm => vm.IsAccountArrangementTypeVisible)
				.BindChecked(SwapFreeCheckbox, vm => vm.IsSwapFree)
				.BindVisibility(SwapFreeCheckbox, vm => vm.IsSwapFreeEnabled)
				.BindClickAndEnability(TitleGroup, vm => vm.ToggleIsExpandedCommand)
				.BindVisibility(CollapsibleGroup, vm => vm.IsExpanded)
				.BindDrawableId(ArrowImageView, vm => vm.IsExpanded, isExpanded =>
				{
					// When expanded the arrow points down, and when collapsed it points up.
					return isExpanded 
						? Resource.Drawable.ic_branding_arrow_down_light 
						: Resource.Drawable.ic_branding_arrow_up_light;
				});

			// Each BindComboBox call binds an items source and the selected value.
			bindingSet.BindComboBox(LeverageComboBox, vm => vm.Leverages, vm => vm.Leverage);
			bindingSet.BindComboBox(AccountTypeComboBox, vm => vm.AccountArrangements, vm => vm.SelectedAccountArrangementType);
		}
		
		protected override void OnLayoutReady()
		{
			base.OnLayoutReady();

			// The cast picks the converter overload, so each leverage item is drawn as plain text
			// produced by the shared converter instance.
			LeverageComboBox.Adapter.SetPlainTextItemView((ValueConverter<LeverageViewModel, string>)LeverageViewModelToStringConverter.Instance);
			// Account type options are drawn as plain text using each wrapper's Title.
			AccountTypeComboBox.Adapter.SetPlainTextItemView<IListOptionViewModelWithValue<Common.Domain.Account.AccountArrangementType>>(wrapper => wrapper.Title);
		}

		protected override void Localize()
		{
			base.Localize();

			TitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.AdvancedAccountSettings;
			AccountTypeTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.AccountType;
			LeverageTitleTextView.Text = Mobile.LocalizedStrings.MobileStrings.Leverage;
			SwapFreeCheckbox.Text = Mobile.LocalizedStrings.MobileStrings.CreateAccountView_ShariahCompliantSwapFree;
		}
	}
}
