/*
 * Displays the selected symbol in a Material text field: the title fills the edit text, and the
 * symbol's state picks the start icon and its tint through SymbolStateToImageIdConverter. Taps on
 * the text field and on the end icon both become one Tapped event, which SymbolSelector uses to
 * open its list. The listeners are attached when the inflated layout is attached and removed when
 * it is detached.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Core.Binding;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Common.Domain.Application;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Converters;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.ValueSources;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("mirinex.SymbolSelectorSelectedItemView")]
    public sealed class SymbolSelectorSelectedItemView : BindableView<SymbolSelectorSelectedItemView, ISymbolSelectorItemViewModel>, View.IOnClickListener
    {
        public SymbolSelectorSelectedItemView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet) { }


        public override InflatePriority InflatePriority => InflatePriority.Immediately;

        protected override int LayoutId => Resource.Layout.control_symbol_selector_selected_item;

        public event Action Tapped;


        /// <summary>
        /// Entry point for the Java click listener set on the end icon.
        /// </summary>
        public void OnClick(View _)
        {
            Tapped.Raise();
        }

        /// <summary>
        /// Handler for the edit text's .NET Click event, with the same outcome as the end-icon
        /// click.
        /// </summary>
        private void OnClick(object _, EventArgs __)
        {
            Tapped.Raise();
        }

        protected override void Localize()
        {
            base.Localize();

            // Localized default hint; SetHint can replace it later.
            TextInputLayout.Hint = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
        }

        protected override void CreateBindings(BindingDescriptionSet<SymbolSelectorSelectedItemView, ISymbolSelectorItemViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindOneWay(TextInputEditText, (v, value) => v.Text = value, vm => vm.Title);

            // Icon and tint are bound separately to the same state path, so both refresh whenever
            // the state changes.
            bindingSet.BindOneWay(
                TextInputLayout,
                (v, value) => v.SetStartIconDrawable(SymbolStateToImageIdConverter.Convert(value)),
                vm => vm.SymbolStatus.Value.SymbolState);

            bindingSet.BindOneWay(
                TextInputLayout,
                (v, value) => v.SetStartIconTintList(ColorStateList.ValueOf(SymbolStateToImageIdConverter.GetIconColor(value, v))),
                vm => vm.SymbolStatus.Value.SymbolState);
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


        /// <summary>
        /// Looked up by id on each access rather than cached.
        /// </summary>
        private TextInputEditText TextInputEditText => FindViewById<TextInputEditText>(Resource.Id.tiet__control_symbol_selector_symbol);

        private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.til__control_symbol_selector_symbol);
    }
}
