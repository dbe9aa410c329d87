/*
 * Shows the chosen copy-trading account inside a Material text input: the account title as text,
 * plus a live or demo icon at the start, tinted to match. Taps on the end icon and on the text
 * field both raise Tapped, which the owning dropdown uses to open its list. The click handlers are
 * attached when the layout is attached to the window and removed when it is detached.
 */
using System;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Google.Android.Material.TextField;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.AccountSelector
{
    [Android.Runtime.Register("mirinex.CopyAccountTextInputLayoutDropdownSelectedItemView")]
    public sealed class CopyAccountTextInputLayoutDropdownSelectedItemView : BindableView<CopyAccountTextInputLayoutDropdownSelectedItemView, ICopyAccountSelectorItemViewModel>, View.IOnClickListener
    {
        public CopyAccountTextInputLayoutDropdownSelectedItemView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Second;

        protected override int LayoutId => Resource.Layout.copy_account_text_input_dropdown_selected_item_view;

        public event Action Tapped;

        /// <summary>
        /// Called through View.IOnClickListener for the end icon of the text input layout.
        /// </summary>
        public void OnClick(View c)
        {
            Tapped.Raise();
        }

		/// <summary>
		/// Handler for the Click event of the edit text, with the same effect as the listener
		/// method above.
		/// </summary>
		private void OnClick(object c, EventArgs __)
        {
            Tapped.Raise();
        }

        /// <summary>
        /// Both views are looked up on each access rather than cached.
        /// </summary>
        private TextInputEditText TextInputEditText => FindViewById<TextInputEditText>(Resource.Id.text_input_edit_text);
        private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.container);

		protected override void Localize()
        {
            base.Localize();

			// The default hint comes from the broker-specific strings provider, and SetHint
			// replaces it.
			TextInputLayout.Hint = RootResolver.Instance.Resolve<Mobile.ViewModels.Localization.IBrokerSpecificStringsProvider>().Symbol;
        }

		protected override void CreateBindings(BindingDescriptionSet<CopyAccountTextInputLayoutDropdownSelectedItemView, ICopyAccountSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // For a live account the start icon is account_icon_live_selected tinted with
            // contentColorLight. For a demo account it is account_icon_demo_selected tinted with
            // colorPrimary.
            bindingSet.BindOneWay(TextInputEditText, (v, value) => v.Text = value, vm => vm.Title)
                      .BindOneWay(TextInputLayout, (v, isLive) => v.SetStartIconDrawable(isLive ? Resource.Drawable.account_icon_live_selected : Resource.Drawable.account_icon_demo_selected), vm => vm.Account.IsLive)
                      .BindOneWay(TextInputLayout, (v, isLive) => v.SetStartIconTintList(Android.Content.Res.ColorStateList.ValueOf(v.GetMaterialColor(isLive ? Resource.Attribute.contentColorLight : Resource.Attribute.colorPrimary))), vm => vm.Account.IsLive);
        }

		public void SetHint(string text)
        {
            TextInputLayout.Hint = text;
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            TextInputLayout.NotNull().SetEndIconOnClickListener(this);
            TextInputEditText.NotNull().Click += OnClick;
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();

            TextInputLayout.NotNull().SetEndIconOnClickListener(null);
            TextInputEditText.NotNull().Click -= OnClick;
        }
    }
}
