/*
 * Generic base for protection controls. It inflates the shared ProtectionControl layout and binds
 * an enable checkbox, a content area and a pips entry field to an IProtectionViewModel. The
 * self-referencing TView parameter lets binding sets be typed to the concrete control. IsEnabled
 * drives both the checked state and the content's visibility, so the pips field shows only while
 * protection is enabled. Subclasses supply Header, which becomes the checkbox text.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Common.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Protections
{    
    public abstract class ProtectionControl<TView, TViewModel> : BindableView<TView, TViewModel> 
        where TView : ProtectionControl<TView, TViewModel> 
        where TViewModel : class, IProtectionViewModel
    {
        protected ProtectionControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.ProtectionControl;

        protected override void CreateBindings(BindingDescriptionSet<TView, TViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // PipsValue is bound with validation, while DefaultValue is bound from
            // PipsDefaultValue cast to a nullable decimal.
            bindingSet.BindVisibility(Content, vm => vm.IsEnabled)
                 .BindChecked(IsEnabledCheckBox, vm => vm.IsEnabled)
                 .BindWithValidation(IncrementableNumericControl, nameof(IncrementableNumericControl.PipsValue), vm => vm.PipsValue)
                 .BindProperty(IncrementableNumericControl, v => v.DefaultValue, vm => (decimal?)vm.PipsDefaultValue);
        }

        protected override void Localize()
        {
            base.Localize();

            // The pips hint comes from a broker-specific strings provider rather than
            // MobileStrings. The provider is resolved from the root resolver on every Localize
            // call.
            IncrementableNumericControl.Hint = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;

            IsEnabledCheckBox.Text = Header;
        }

        protected abstract string Header { get; }

        /// <summary>
        /// These ids carry stop-loss names, but every subclass inflates the same layout, so
        /// take-profit controls use them as well.
        /// </summary>
        View Content => FindViewById(Resource.Id.StopLossContent);
        protected CheckBox IsEnabledCheckBox => FindViewById<CheckBox>(Resource.Id.IsStopLossCheckBox);
        MaterialIncrementableNumericControl IncrementableNumericControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.IncrementableNumericControl);
    }
}
