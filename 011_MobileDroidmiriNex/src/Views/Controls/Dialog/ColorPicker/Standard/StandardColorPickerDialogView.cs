/*
 * Shows a picker dialog with a five-by-five grid of color circles and three buttons, all tied to
 * one standard color picker view model. Each view property looks up its control in the dialog's
 * layout by id. CreateBindings gives every circle the view model of its grid cell as its data
 * context and binds each button's click to a command. Localize sets the title and button captions
 * from localized strings. OnResume resizes the dialog each time it comes back to the foreground.
 */
using Android.Widget;
using Mobile.Droid.ViewModels.Dialogs;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Custom;

namespace Mobile.Droid.miriNex.Views.Controls.Dialog.ColorPicker.Standard;

/// <summary>
/// Dialog fragment typed to IDroidStandardColorPickerPageViewModel, so the binding expressions
/// below start from that interface.
/// </summary>
public sealed class StandardColorPickerDialogView : BaseDialogFragment<IDroidStandardColorPickerPageViewModel>
{
    /// <summary>
    /// Layout resource that holds every id used below; a control whose id is not in this layout
    /// cannot be found by the properties that follow.
    /// </summary>
    protected override int LayoutId => Resource.Layout.dialog_standard_color_picker;

    //Rows
    private ColorCircleView Color11 => FindViewById<ColorCircleView>(Resource.Id.color_11);
    /// <summary>
    /// These properties are expression-bodied, so FindViewById runs each time one is read and the
    /// result is never stored. In color_RC, R is the grid row and C is the column, both from 1 to
    /// 5.
    /// </summary>
    private ColorCircleView Color12 => FindViewById<ColorCircleView>(Resource.Id.color_12);
    private ColorCircleView Color13 => FindViewById<ColorCircleView>(Resource.Id.color_13);
    private ColorCircleView Color14 => FindViewById<ColorCircleView>(Resource.Id.color_14);
    private ColorCircleView Color15 => FindViewById<ColorCircleView>(Resource.Id.color_15);

    private ColorCircleView Color21 => FindViewById<ColorCircleView>(Resource.Id.color_21);
    private ColorCircleView Color22 => FindViewById<ColorCircleView>(Resource.Id.color_22);
    private ColorCircleView Color23 => FindViewById<ColorCircleView>(Resource.Id.color_23);
    private ColorCircleView Color24 => FindViewById<ColorCircleView>(Resource.Id.color_24);
    private ColorCircleView Color25 => FindViewById<ColorCircleView>(Resource.Id.color_25);

    private ColorCircleView Color31 => FindViewById<ColorCircleView>(Resource.Id.color_31);
    private ColorCircleView Color32 => FindViewById<ColorCircleView>(Resource.Id.color_32);
    private ColorCircleView Color33 => FindViewById<ColorCircleView>(Resource.Id.color_33);
    private ColorCircleView Color34 => FindViewById<ColorCircleView>(Resource.Id.color_34);
    private ColorCircleView Color35 => FindViewById<ColorCircleView>(Resource.Id.color_35);

    private ColorCircleView Color41 => FindViewById<ColorCircleView>(Resource.Id.color_41);
    private ColorCircleView Color42 => FindViewById<ColorCircleView>(Resource.Id.color_42);
    private ColorCircleView Color43 => FindViewById<ColorCircleView>(Resource.Id.color_43);
    private ColorCircleView Color44 => FindViewById<ColorCircleView>(Resource.Id.color_44);
    private ColorCircleView Color45 => FindViewById<ColorCircleView>(Resource.Id.color_45);

    private ColorCircleView Color51 => FindViewById<ColorCircleView>(Resource.Id.color_51);
    private ColorCircleView Color52 => FindViewById<ColorCircleView>(Resource.Id.color_52);
    private ColorCircleView Color53 => FindViewById<ColorCircleView>(Resource.Id.color_53);
    private ColorCircleView Color54 => FindViewById<ColorCircleView>(Resource.Id.color_54);
    private ColorCircleView Color55 => FindViewById<ColorCircleView>(Resource.Id.color_55);

    /// <summary>
    /// The three action buttons. Their captions are set in Localize and their clicks are bound to
    /// commands in CreateBindings.
    /// </summary>
    private Button SwitchButton => FindViewById<Button>(Resource.Id.switch_button);
    private Button CancelButton => FindViewById<Button>(Resource.Id.cancel_button);
    private Button ApplyButton => FindViewById<Button>(Resource.Id.apply_button);

    private TextView Title => FindViewById<TextView>(Resource.Id.title);

    /// <summary>
    /// Only reads the control properties, so it needs the views to be available through
    /// FindViewById when it runs.
    /// </summary>
    protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseDialogFragment<IDroidStandardColorPickerPageViewModel>, IDroidStandardColorPickerPageViewModel> bindingSet)
    {
        // Runs the base bindings before the ones added here.
        base.CreateBindings(view, bindingSet);

        // Each circle gets the cell view model at the same row and column as its name. For
        // example, Color34 binds to RowViewModel3.ColorViewModel4, the fourth cell of the third
        // row. Swapping the digits on either side would show one cell's data in another cell's
        // circle.
        bindingSet.BindDataContext(this, Color11, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel1);
        bindingSet.BindDataContext(this, Color12, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel2);
        bindingSet.BindDataContext(this, Color13, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel3);
        bindingSet.BindDataContext(this, Color14, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel4);
        bindingSet.BindDataContext(this, Color15, model => model.StandardColorPickerViewModel.RowViewModel1.ColorViewModel5);

        // Second row. The pattern is the same for rows two to five: only the RowViewModel index
        // changes.
        bindingSet.BindDataContext(this, Color21, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel1);
        bindingSet.BindDataContext(this, Color22, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel2);
        bindingSet.BindDataContext(this, Color23, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel3);
        bindingSet.BindDataContext(this, Color24, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel4);
        bindingSet.BindDataContext(this, Color25, model => model.StandardColorPickerViewModel.RowViewModel2.ColorViewModel5);

        bindingSet.BindDataContext(this, Color31, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel1);
        bindingSet.BindDataContext(this, Color32, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel2);
        bindingSet.BindDataContext(this, Color33, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel3);
        bindingSet.BindDataContext(this, Color34, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel4);
        bindingSet.BindDataContext(this, Color35, model => model.StandardColorPickerViewModel.RowViewModel3.ColorViewModel5);

        bindingSet.BindDataContext(this, Color41, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel1);
        bindingSet.BindDataContext(this, Color42, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel2);
        bindingSet.BindDataContext(this, Color43, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel3);
        bindingSet.BindDataContext(this, Color44, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel4);
        bindingSet.BindDataContext(this, Color45, model => model.StandardColorPickerViewModel.RowViewModel4.ColorViewModel5);

        bindingSet.BindDataContext(this, Color51, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel1);
        bindingSet.BindDataContext(this, Color52, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel2);
        bindingSet.BindDataContext(this, Color53, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel3);
        bindingSet.BindDataContext(this, Color54, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel4);
        bindingSet.BindDataContext(this, Color55, model => model.StandardColorPickerViewModel.RowViewModel5.ColorViewModel5);

        // Click bindings. The switch button, captioned with the Custom string in Localize, runs
        // SwitchToStandardColorPickerCommand. Cancel and Apply run their matching commands on the
        // page view model.
        bindingSet.BindClick(this, SwitchButton, vm => vm.SwitchToStandardColorPickerCommand);
        bindingSet.BindClick(this, CancelButton, vm => vm.CancelCommand);
        bindingSet.BindClick(this, ApplyButton, vm => vm.ApplyCommand);
    }

    /// <summary>
    /// Sets the captions in code from MobileStrings, replacing any text the layout gives these
    /// views.
    /// </summary>
    protected override void Localize(Android.Views.View view)
    {
        base.Localize(view);

        // The title uses the ColorDialogService_SelectColor string.
        Title.Text = Mobile.LocalizedStrings.MobileStrings.ColorDialogService_SelectColor;
        ApplyButton.Text = Mobile.LocalizedStrings.MobileStrings.Apply;
        CancelButton.Text = Mobile.LocalizedStrings.MobileStrings.Cancel;
        SwitchButton.Text = Mobile.LocalizedStrings.MobileStrings.Custom;
    }

    /// <summary>
    /// Runs each time the fragment resumes, including the first time it is shown.
    /// </summary>
    public override void OnResume()
    {
        base.OnResume();
        // Calls the SetMaxAvailableWidth extension from the Extensions namespace after the base
        // resume, so the dialog's width is applied again whenever it returns to the foreground.
        this.SetMaxAvailableWidth();
    }
}
