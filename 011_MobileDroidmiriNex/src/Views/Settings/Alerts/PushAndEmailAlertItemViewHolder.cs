/*
 * Settings row for an alert with separate push and email switches, usable with any
 * EmailAlertViewModel subtype. CreateBindings runs the base bindings first and makes the push
 * switch visible. It then binds the title and each switch's checked state to its notification
 * flag. The email switch's enabled state follows IsEmailNotificationsEnabledChangeable, while the
 * push switch follows the general IsEnabled.
 */
#nullable enable
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.SwitchMaterial;
using JetBrains.Annotations;
using Mobile.Droid.ViewModels.Settings.Alerts;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Settings.Alerts
{
    internal class PushAndEmailAlertItemViewHolder<TViewModel> : BaseRecyclerViewHolder<TViewModel>
        where TViewModel : EmailAlertViewModel
    {
        private SwitchMaterial PushEnabledSwitch => FindViewById<SwitchMaterial>(Resource.Id.PushEnabledSwitch);
        private SwitchMaterial EmailEnabledSwitch => FindViewById<SwitchMaterial>(Resource.Id.EmailEnabledSwitch);
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);

        public PushAndEmailAlertItemViewHolder(View view, IMvxAndroidBindingContext context) : base(view, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<TViewModel>, TViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // The switch is made visible in code on every binding pass, regardless of its
            // visibility in the layout.
            PushEnabledSwitch.Visibility = ViewStates.Visible;
            
            bindingSet
                .BindText(TitleTextView, vm => vm.Title)
                .BindChecked(EmailEnabledSwitch, vm => vm.IsEmailNotificationsEnabled)
                .BindOneWay(EmailEnabledSwitch, (v, value) => v.Enabled = value, vm => vm.IsEmailNotificationsEnabledChangeable)
                .BindOneWay(PushEnabledSwitch, (v, value) => v.Enabled = value, vm => vm.IsEnabled)
                .BindChecked(PushEnabledSwitch, vm => vm.IsPushNotificationsEnabled);
        }
    }
}
