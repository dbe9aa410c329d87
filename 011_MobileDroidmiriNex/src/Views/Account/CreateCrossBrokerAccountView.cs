/*
 * Binds the cross-broker account creation screen: a broker combo box, a live/demo radio choice,
 * and per-type either an in-app form or buttons that run a link command. Visibility of the
 * containers, forms and buttons is driven entirely by view-model flags, and the two loading flags
 * jointly drive a progress bar. Localize fills button and radio labels separately from the
 * bindings.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.ViewModels.CreateAccount;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.LocalizedStrings;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Views.Account
{
    public class CreateCrossBrokerAccountView : BaseFullScreenFragment<ICreateCrossBrokerAccountViewModel>
    {
        protected override int LayoutId => Resource.Layout.CreateCrossBrokerAccountView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ICreateCrossBrokerAccountViewModel>, ICreateCrossBrokerAccountViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The item template selector is assigned before the combo box is bound, so it is in
            // place when the broker items are bound.
            BrokersList.ItemTemplateSelector = new BrokerItemTemplateSelector();
            bindingSet.BindComboBoxWithMultipleLayouts(BrokersList, vm => vm.Brokers, vm => vm.SelectedBroker);
            // Each radio button's checked state follows its own view-model flag, and its Enabled
            // state is driven separately by whether that account type may be created.
            bindingSet.BindChecked(LiveRadioButton, vm => vm.IsLiveSelected).BindChecked(DemoRadioButton, vm => vm.IsDemoSelected)
                .BindOneWay(LiveRadioButton, (v, value) => v.Enabled = value, vm => vm.IsLiveAccountCreationAllowed)
                .BindOneWay(DemoRadioButton, (v, value) => v.Enabled = value, vm => vm.IsDemoAccountCreationAllowed);
            // The main container is hidden while the broker configuration loads, and the
            // parameters container while GUI settings load. The progress bar's visibility is
            // computed by the combiner from both loading flags together.
            bindingSet.BindInvertedVisibility(MainContainer, vm => vm.IsBrokerConfigurationLoading).BindInvertedVisibility(AccountParametersContainer, vm => vm.IsGuiSettingsLoading)
                .BindOneWayCombining(ProgressBar, (v, value) => v.Visibility = value, LoadingStatusesToProgressBarVisibilityCombiner.Instance, vm => vm.IsBrokerConfigurationLoading, vm => vm.IsGuiSettingsLoading);

            // The plain link button and the web-view button of each type run the same command, so
            // they differ only in which visibility flag shows them.
            bindingSet
                .BindClickAndEnability(CreateLiveAccountByLinkButton, vm => vm.CreateLiveAccountByLinkCommand)
                .BindClickAndEnability(CreateDemoAccountByLinkButton, vm => vm.CreateDemoAccountByLinkCommand)
                .BindClickAndEnability(CreateLiveAccountByLinkWebViewButton, vm => vm.CreateLiveAccountByLinkCommand)
                .BindClickAndEnability(CreateDemoAccountByLinkWebViewButton, vm => vm.CreateDemoAccountByLinkCommand);;

            // Each form gets its own sub-view-model as data context. For each account type, the
            // in-app-creation flag shows the form and hides the plain link button, so exactly one
            // of the two is visible. The web-view button follows its own flag, and the parameter
            // containers follow the radio selection.
            bindingSet
                .BindDataContext(LiveFormView, vm => vm.LiveFormViewModel).BindDataContext(DemoFormView, vm => vm.DemoFormViewModel)
                .BindVisibility(LiveFormView, vm => vm.IsLiveAccountInAppCreationAllowed).BindVisibility(DemoFormView, vm => vm.IsDemoAccountInAppCreationAllowed)
                .BindInvertedVisibility(CreateLiveAccountByLinkButton, vm => vm.IsLiveAccountInAppCreationAllowed).BindInvertedVisibility(CreateDemoAccountByLinkButton, vm => vm.IsDemoAccountInAppCreationAllowed)
                .BindVisibility(CreateLiveAccountByLinkWebViewButton, vm => vm.IsUsingWebViewForLiveAccountCreation).BindVisibility(CreateDemoAccountByLinkWebViewButton, vm => vm.IsUsingWebViewForDemoAccountCreation)
                .BindVisibility(LiveAccountParametersContainer, vm => vm.IsLiveSelected).BindVisibility(DemoAccountParametersContainer, vm => vm.IsDemoSelected);
        }

        /// <summary>
        /// The radio labels are literal strings, while the buttons use localized strings. The plain
        /// and web-view buttons of one type share the same text.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            LiveRadioButton.Text = "Live";
            DemoRadioButton.Text = "Demo";
            CreateLiveAccountByLinkButton.Text = MobileStrings.OpenLiveAccount;
            CreateDemoAccountByLinkButton.Text = MobileStrings.OpenDemoAccount;
            CreateLiveAccountByLinkWebViewButton.Text = MobileStrings.OpenLiveAccount;
            CreateDemoAccountByLinkWebViewButton.Text = MobileStrings.OpenDemoAccount;
        }

        /// <summary>
        /// Each of these properties looks the view up again on every access.
        /// </summary>
        View MainContainer => FindViewById<View>(Resource.Id.mainContainer);
        ComboBoxWithMultipleLayouts BrokersList => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.brokersList);
        SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);
        View AccountParametersContainer => FindViewById<View>(Resource.Id.accountParametersContainer);
        RadioButton DemoRadioButton => FindViewById<RadioButton>(Resource.Id.demoRadioButton);
        RadioButton LiveRadioButton => FindViewById<RadioButton>(Resource.Id.liveRadioButton);
        View LiveAccountParametersContainer => FindViewById<View>(Resource.Id.liveAccountParametersContainer);
        View DemoAccountParametersContainer => FindViewById<View>(Resource.Id.demoAccountParametersContainer);
        CreateLiveAccountFormView LiveFormView => FindViewById<CreateLiveAccountFormView>(Resource.Id.liveFormView);
        CreateDemoAccountFormView DemoFormView => FindViewById<CreateDemoAccountFormView>(Resource.Id.demoFormView);
        Button CreateLiveAccountByLinkButton => FindViewById<Button>(Resource.Id.createLiveAccountByLinkButton);
        Button CreateDemoAccountByLinkButton => FindViewById<Button>(Resource.Id.createDemoAccountByLinkButton);
        Button CreateLiveAccountByLinkWebViewButton => FindViewById<Button>(Resource.Id.createLiveAccountByLinkWebViewButton);
        Button CreateDemoAccountByLinkWebViewButton => FindViewById<Button>(Resource.Id.createDemoAccountByLinkWebViewButton);
    }
}
