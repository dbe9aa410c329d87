/*
 * Builds the Android follower-details screen by binding its layout widgets to an
 * IFollowerDetailsViewModel through the fluent binding set handed to CreateBindings. The default
 * action button takes its text, visibility, click and enabled state from the view model. The
 * action menu button gets its items and visibility from the view model. Its IsMenuShown is two-way
 * bound to IsGrayedBackgroundVisible, the same property that shows the gray background view. The
 * placeholder's visibility combines IsActionMenuButtonVisible and IsWarningVisible through an
 * OrValueCombiner.
 */
#nullable disable
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding;
using BindingContext = Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Core.Binding.Combiners;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.Details {
  public sealed class FollowerDetailsView : BaseFullScreenTabbedFragment<IFollowerDetailsViewModel> {
    protected override int LayoutId => 2131427520;

    /// <summary>
    /// Looked up with FindViewById on every read rather than cached, so CreateBindings reads this
    /// property three times and each call searches the inflated layout again.
    /// </summary>
    private Button StartOrRestartCopyingButton => this.FindViewById<Button>(2131232458);

    private Mobile.Droid.miriNex.Views.Controls.ActionMenuButton ActionMenuButton => this.FindViewById<Mobile.Droid.miriNex.Views.Controls.ActionMenuButton>(2131232455);

    private View GrayedBackgroundView => this.FindViewById<View>(2131232457);

    private View ActionMenuButtonPlaceholder => this.FindViewById<View>(2131232456);

    private View WarningArea => this.FindViewById<View>(2131232459);

    private Group WarningGroup => this.FindViewById<Group>(2131232460);

    /// <summary>
    /// The base bindings are declared before this screen's own, all in the same binding set.
    /// </summary>
    protected override void CreateBindings(View view, BindingContext.BindingDescriptionSet<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel> bindingSet) {
      base.CreateBindings(view, bindingSet);
      bindingSet
        .BindText<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel>((TextView) this.StartOrRestartCopyingButton, vm => vm.DefaultActionButtonTitle, BindingMode.Default)
        .BindVisibility<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel, Button>(this.StartOrRestartCopyingButton, vm => vm.DefaultActionButtonVisible, (object) null)
        .BindClickAndEnability<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel>(this.StartOrRestartCopyingButton, vm => vm.DefaultActionButtonCommand);
      // IsMenuShown is TwoWay, so when the control opens or closes its menu it writes back to
      // IsGrayedBackgroundVisible, and the grayed background's visibility binding follows from
      // that same property. The warning area is only clickable, while its Group controls
      // visibility of the warning widgets. The placeholder binding passes both view-model flags
      // into a single OrValueCombiner.
      bindingSet
        .BindProperty<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel, Mobile.Droid.miriNex.Views.Controls.ActionMenuButton, IEnumerable<IViewModel>>(this.ActionMenuButton, v => v.ItemsSource, vm => vm.VisibleActionMenuItems, BindingMode.Default)
        .BindVisibility<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel, Mobile.Droid.miriNex.Views.Controls.ActionMenuButton>(this.ActionMenuButton, vm => vm.IsActionMenuButtonVisible, (object) null)
        .BindProperty<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel, Mobile.Droid.miriNex.Views.Controls.ActionMenuButton, bool>(this.ActionMenuButton, v => v.IsMenuShown, vm => vm.IsGrayedBackgroundVisible, BindingMode.TwoWay)
        .BindVisibility<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel, View>(this.GrayedBackgroundView, vm => vm.IsGrayedBackgroundVisible, (object) null)
        .BindVisibility<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel, Group>(this.WarningGroup, vm => vm.IsWarningVisible, (object) null)
        .BindClick<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel>(this.WarningArea, vm => vm.ConfirmationRequiredForInteractWithStrategiesCommand)
        .BindVisibility<BaseFragment<IFollowerDetailsViewModel>, IFollowerDetailsViewModel, View, bool, bool>(this.ActionMenuButtonPlaceholder, (ValueCombiner<bool, bool, bool>) new OrValueCombiner(), vm => vm.IsActionMenuButtonVisible, vm => vm.IsWarningVisible, (object) null);
    }
  }
}
