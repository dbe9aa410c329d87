/*
 * Builds the drawing details sheet from its layout and binds it to an
 * IDrawingDetailsSheetViewModel. Once the layout is ready, the horizontal strip gets a factory
 * that turns each parameter view model into a matching view. The bindings do four things. A text
 * field appears only while the view model has a text edit parameter. The strip lists all
 * parameters. A recycler lists the contents of the selected parameter. An "Advanced" area shows
 * only while nothing is selected. Views are looked up by id on every access, not cached.
 */
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    [Register("ctrader.FullScreenChartDrawingDetailsSheetView")]
    public sealed class FullScreenChartDrawingDetailsSheetView : BindableConstraintView<FullScreenChartDrawingDetailsSheetView, IDrawingDetailsSheetViewModel>
    {
        private int _maxTextLength;

        public FullScreenChartDrawingDetailsSheetView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.High;

        protected override int LayoutId => Resource.Layout.full_screen_chart_drawing_details_sheet_view;

        /// <summary>
        /// Holds the limit bound from the text parameter's MaxLength and turns it into an input
        /// filter on the text field.
        /// </summary>
        public int MaxTextLength
        {
            get => _maxTextLength;
            set
            {
                _maxTextLength = value;
                // SetFilters replaces the field's whole filter array with this one length filter.
                // A value of 50, for example, rejects typing past 50 characters. If the layout has
                // no text input yet, the null-conditional skips the filter and only the field
                // keeps the value.
                TextInputLayout?.EditText.SetFilters(new[] { new InputFilterLengthFilter(value) });
            }
        }

        protected override void OnLayoutReady()
        {
            base.OnLayoutReady();

            // The strip calls this factory to create a view for each item of the Parameters
            // collection bound in CreateBindings.
            HorizontalItemsControl.SetViewFactory(ViewFactory);
        }

        /// <summary>
        /// Picks a view type from the runtime type of the view model and sets it as the new view's
        /// DataContext. The switch takes the first matching case, so a view model that also
        /// implements the general parameter interface still gets the colour, toggle or text-size
        /// view when one of those matches first. The general parameter case comes after the
        /// specific ones. A null item or any other type matches no type pattern, reaches the
        /// default and throws.
        /// </summary>
        private static View ViewFactory(object viewModel, Context context)
        {
            switch (viewModel)
            {
                case IDrawingParametersSheetColorParameterViewModel colorParameterViewModel:
                    return new DrawingParametersSheetColorParameterView(context)
                    {
                        DataContext = colorParameterViewModel
                    };

                case IDrawingParametersSheetToggleParameterViewModel toggleParameterViewModel:
                    return new DrawingParametersSheetToggleParameterView(context)
                    {
                        DataContext = toggleParameterViewModel
                    };

                case IDrawingParametersSheetTextSizeParameterViewModel textSizeParameterViewModel:
                    return new DrawingParametersSheetTextSizeParameterView(context)
                    {
                        DataContext = textSizeParameterViewModel
                    };

                case IDrawingParametersSheetParameterViewModel parameterViewModel:
                    return new DrawingParametersSheetParameterView(context)
                    {
                        DataContext = parameterViewModel
                    };

                default:
                    throw new InvalidOperationException();
            }
        }

        protected override void CreateBindings(BindingDescriptionSet<FullScreenChartDrawingDetailsSheetView, IDrawingDetailsSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Rows of the selected parameter's contained parameters get their layouts from the
            // drawing template selector.
            SelectedParameterDecoratedRecyclerView.SetItemTemplateSelector(new DrawingItemTemplateSelector());

            // Key into the text parameter's Errors lookup, used to pick the validation messages
            // shown under the text field.
            const string valueKey = "Value";

            // The two visibility bindings on the selected parameter are opposites. When a
            // parameter is selected, its contents replace the Advanced area. When nothing is
            // selected, the Advanced area shows and the recycler hides.
            bindingSet
                .BindVisibility(TextInputLayout, vm => vm.TextDrawingTextEditParameter, NullToGoneNotNullToVisibleConverter.Instance)
                .BindTextWithValidationInSpecificViewModel(TextInputLayout, vm => vm.TextDrawingTextEditParameter.Value,
                    vm => vm.TextDrawingTextEditParameter.Errors[valueKey])
                .BindProperty(this, v => v.MaxTextLength, vm => vm.TextDrawingTextEditParameter.MaxLength)
                .BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.Parameters)
                .BindItemsSource(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter.ContainedParameters)
                .BindVisibility(SelectedParameterDecoratedRecyclerView, vm => vm.SelectedParameter, parameter => parameter != null)
                .BindVisibility(AdvancedClickableArea, vm => vm.SelectedParameter, parameter => parameter == null)
                .BindClick(AdvancedClickableArea, vm => vm.EditDrawingCommand);
        }

        protected override void Localize()
        {
            base.Localize();

            // The label comes from the localized strings, not the layout.
            AdvancedClickableArea.Text = MobileStrings.Advanced;
        }

        private TextInputLayout TextInputLayout => FindViewById<TextInputLayout>(Resource.Id.text_input_layout);

        private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.horizontal_items_control);

        private DecoratedRecyclerView SelectedParameterDecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.selected_parameter_decorated_recycler_view);

        private ClickableArea AdvancedClickableArea => FindViewById<ClickableArea>(Resource.Id.advanced_clickable_area);

        private View Separator => FindViewById<View>(Resource.Id.clickable_area);
    }
}
