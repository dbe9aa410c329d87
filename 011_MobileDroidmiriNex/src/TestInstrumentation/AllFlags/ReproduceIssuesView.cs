/*
 * A full-screen test page that shows every country flag in a five-column grid. It also lets a
 * tester try a money slider and numeric inputs bound to one view model. The slider, text views and
 * numeric controls all read or write the view model's Min, Max, Value and Digits, so a change in
 * one control reaches the others through the model. Each view is looked up by id every time its
 * property is read, not cached.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.ViewModels.TestTools.Flags;
using Mobile.ViewModels.Converters;
namespace Mobile.Droid.miriNex.TestInstrumentation.AllFlags;
public class ReproduceIssuesView : BaseFullScreenFragment<ReproduceIssuesViewModel>
{
    protected override int LayoutId => Resource.Layout.ReproduceIssuesView;

    protected override void OnLayoutCreated()
    {
        base.OnLayoutCreated();
        RecyclerView.SetLayoutManager(new GridLayoutManager(Context, spanCount: 5));
        RecyclerView.SetAdapter(new AllFlagsAdapter());

        // The digits control can step only through 0 to 8.
        DigitsControl.MinValue = 0;
        DigitsControl.MaxValue = 8;
        DigitsControl.Hint = "Digits";

        ValueMaterialNumericControl.Hint = "Value";
        MaxValueMaterialNumericControl.Hint = "Max value";
    }

    protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<ReproduceIssuesViewModel>, ReproduceIssuesViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // OneWayToSource pushes the slider's own limits into Min and Max, while Value flows both
        // ways.
        bindingSet.BindProperty(Slider, v => v.MinValue, vm => vm.Min, BindingMode.OneWayToSource);
        bindingSet.BindProperty(Slider, v => v.MaxValue, vm => vm.Max, BindingMode.OneWayToSource);
        bindingSet.BindProperty(Slider, v => v.Value, vm => vm.Value, BindingMode.TwoWay);
        // Each change to Digits is passed to the slider's SetCurrencyDigits.
        bindingSet.BindOneWay(Slider, (v, value) => v.SetCurrencyDigits(value), vm => vm.Digits);

        bindingSet.BindOneWay(ValueTextView, (v, value) => v.Text = value.ToString(), vm => vm.Value);
        bindingSet.BindOneWay(MaxTextView, (v, value) => v.Text = value.ToString(), vm => vm.Max);
        bindingSet.BindOneWay(MinTextView, (v, value) => v.Text = value.ToString(), vm => vm.Min);
        bindingSet.BindOneWay(DigitsTextView, (v, value) => v.Text = value.ToString(), vm => vm.Digits);

        // IntToDecimalConverter converts between the view model's Digits and the control's Value.
        bindingSet.BindProperty(DigitsControl, v => v.Value, vm => vm.Digits, IntToDecimalConverter.Instance);
        bindingSet.BindProperty(ValueMaterialNumericControl, v => v.Value, vm => vm.Value);
        // OneWayToSource writes the control's decimal-places limit into Digits instead of reading
        // it, so Digits has writers from two controls.
        bindingSet.BindProperty(ValueMaterialNumericControl, v => v.MaxDigitsAfterDot, vm => vm.Digits, BindingMode.OneWayToSource);
        // Max is also written by the slider's MaxValue binding, so whichever changes last sets it.
        bindingSet.BindProperty(MaxValueMaterialNumericControl, v => v.Value, vm => vm.Max, BindingMode.TwoWay);
    }

    private RecyclerView RecyclerView => FindViewById<RecyclerView>(Resource.Id.recyclerView);
    private MoneySliderWithMinValue Slider => FindViewById<MoneySliderWithMinValue>(Resource.Id.slider);
    private TextView ValueTextView => FindViewById<Android.Widget.TextView>(Resource.Id.valueTextView);
    private TextView MinTextView => FindViewById<TextView>(Resource.Id.minTextTextView);
    private TextView MaxTextView => FindViewById<TextView>(Resource.Id.maxTextTextView);
    private TextView DigitsTextView => FindViewById<TextView>(Resource.Id.digitsTextTextView);
    private MaterialNumericControl ValueMaterialNumericControl => FindViewById<MaterialNumericControl>(Resource.Id.valueMaterialNumericControl);
    private MaterialNumericControl MaxValueMaterialNumericControl => FindViewById<MaterialNumericControl>(Resource.Id.maxValueMaterialNumericControl);
    private MaterialIncrementableNumericControl DigitsControl => FindViewById<MaterialIncrementableNumericControl>(Resource.Id.digitsControl);
}
