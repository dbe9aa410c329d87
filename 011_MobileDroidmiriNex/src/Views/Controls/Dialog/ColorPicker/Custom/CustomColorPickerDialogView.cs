/*
 * A dialog for picking a custom colour, binding its views to the custom colour picker view model.
 * CreateBindings connects the recent-colour circles, the colour area, the selector, the scale and
 * the three buttons; Localize fills in the texts; OnResume widens the dialog. Displayed colours
 * flow one way from the view model. The selector circle and scale positions are two-way, so user
 * drags update the view model, which then recomputes the colours shown.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;

public sealed class CustomColorPickerDialogView : BaseDialogFragment<IDroidCustomColorPickerPageViewModel>
{
    /// <summary>
    /// The layout inflated by the base dialog fragment. Every id looked up below is expected in it,
    /// except that recent_color_5_view is checked before use.
    /// </summary>
    protected override int LayoutId => Resource.Layout.custom_color_picker_dialog;

    protected override void CreateBindings(
        View view,
        BindingDescriptionSet<BaseDialogFragment<IDroidCustomColorPickerPageViewModel>,
            IDroidCustomColorPickerPageViewModel> bindingSet)
    {
        // The base bindings are created first, then this dialog's own bindings are added to the
        // same set.
        base.CreateBindings(view, bindingSet);

        // The colour area shows the main colour, the selector shows the current colour and the
        // scale shows its colour list, all read-only. The selector's circle position and the scale
        // position are two-way, so a drag is written back to the view model.
        bindingSet
            .BindDataContext(RecentColor1,
                vm => vm.CustomColorPickerViewModel.ColorViewModel1)
            .BindDataContext(RecentColor2,
                vm => vm.CustomColorPickerViewModel.ColorViewModel2)
            .BindDataContext(RecentColor3,
                vm => vm.CustomColorPickerViewModel.ColorViewModel3)
            .BindDataContext(RecentColor4,
                vm => vm.CustomColorPickerViewModel.ColorViewModel4)
            .BindProperty(ColorArea,
                v => v.MainArgb,
                vm => vm.CustomColorPickerViewModel.ColorAreaViewModel.MainArgb,
                BindingMode.OneWay)
            .BindProperty(ColorSelector,
                v => v.CurrentArgb,
                vm => vm.CustomColorPickerViewModel.ColorAreaViewModel.CurrentArgb,
                BindingMode.OneWay)
            .BindProperty(ColorScale,
                v => v.Colors,
                vm => vm.CustomColorPickerViewModel.ColorAreaViewModel.ColorScale,
                BindingMode.OneWay)
            .BindProperty(ColorSelector,
                v => v.CirclePosition,
                vm => vm.CustomColorPickerViewModel.ColorAreaViewModel.ColorAreaPosition,
                BindingMode.TwoWay)
            .BindProperty(ColorScale,
                v => v.Position,
                vm => vm.CustomColorPickerViewModel.ColorAreaViewModel.ColorScalePosition,
                BindingMode.TwoWay);

        // Switch goes to the standard colour picker; Cancel and Apply run the view model's
        // commands.
        bindingSet
            .BindClick(SwitchButton,
                vm => vm.SwitchToStandardColorPickerCommand)
            .BindClick(CancelButton,
                vm => vm.CancelCommand)
            .BindClick(ApplyButton,
                vm => vm.ApplyCommand);

        // The fifth recent colour is bound only when the inflated layout contains that view, so
        // layouts showing four recent colours still work.
        if (RecentColor5 != null)
        {
            bindingSet.BindDataContext(RecentColor5,
                vm => vm.CustomColorPickerViewModel.ColorViewModel5);
        }
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        RecentlyUsed.Text = MobileStrings.RecentlyUsed;
        Title.Text = MobileStrings.ColorDialogService_SelectColor;
        ApplyButton.Text = MobileStrings.Apply;
        CancelButton.Text = MobileStrings.Cancel;
        SwitchButton.Text = MobileStrings.Default;
    }

    public override void OnResume()
    {
        base.OnResume();

        // The width is applied again on each resume rather than once at creation.
        this.SetMaxAvailableWidth();
    }

    /// <summary>
    /// Each view property looks up its view by id on every access.
    /// </summary>
    private TextView RecentlyUsed =>
        FindViewById<TextView>(Resource.Id.recently_used_text_view);

    private ColorAreaView ColorArea =>
        FindViewById<ColorAreaView>(Resource.Id.color_area_view);

    private ColorSelectorView ColorSelector =>
        FindViewById<ColorSelectorView>(Resource.Id.color_selector_view);

    private ColorScaleView ColorScale =>
        FindViewById<ColorScaleView>(Resource.Id.color_scale_view);

    private ColorCircleView RecentColor1 =>
        FindViewById<ColorCircleView>(Resource.Id.recent_color_1_view);

    private ColorCircleView RecentColor2 =>
        FindViewById<ColorCircleView>(Resource.Id.recent_color_2_view);

    private ColorCircleView RecentColor3 =>
        FindViewById<ColorCircleView>(Resource.Id.recent_color_3_view);

    private ColorCircleView RecentColor4 =>
        FindViewById<ColorCircleView>(Resource.Id.recent_color_4_view);

    private ColorCircleView RecentColor5 =>
        FindViewById<ColorCircleView>(Resource.Id.recent_color_5_view);

    private Button SwitchButton =>
        FindViewById<Button>(Resource.Id.switch_button);

    private Button CancelButton =>
        FindViewById<Button>(Resource.Id.cancel_button);

    private Button ApplyButton =>
        FindViewById<Button>(Resource.Id.apply_button);

    private TextView Title =>
        FindViewById<TextView>(Resource.Id.title_text_view);
}
