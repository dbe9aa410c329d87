/*
 * Shared base for the drawing parameters sheet buttons. Subclasses inflate the same layout unless
 * they override LayoutId, and they get the tap, icon, group divider and underline bindings here.
 * They add their own bindings in an override that calls this one first. The self-referencing
 * TParameterView constraint keeps the binding set typed to the concrete view, so subclass bindings
 * can target its members.
 */
using System;
using System.Linq.Expressions;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Drawings
{
    public abstract class DrawingParametersSheetParameterViewBase<TParameterView, TParameterViewModel> : BindableView<TParameterView, TParameterViewModel>
        where TParameterView : DrawingParametersSheetParameterViewBase<TParameterView, TParameterViewModel>
        where TParameterViewModel : class, IDrawingParametersSheetParameterViewModel
    {
        protected DrawingParametersSheetParameterViewBase(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }
        
        protected override int LayoutId => Resource.Layout.drawing_parameters_sheet_parameter_view;
        
        protected override void CreateBindings(BindingDescriptionSet<TParameterView, TParameterViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // The converter maps the view model's icon value to a drawable resource id. The start
            // divider is shown only when IsGroupStarter is true, and the underline's background
            // switches between transparent and the theme's colorPrimary as IsSelected changes.
            bindingSet
                .BindClick(ImageView, vm => vm.TapCommand)
                .BindImageResourceFromId(ImageView, vm => vm.Icon, SheetDrawingParameterIconToImageIdConverter.Instance)
                .BindVisibility(StartDividerView, vm => vm.IsGroupStarter)
                .BindOneWay(Underline, (v, value) => v.SetBackgroundColor(value ? v.GetColorById(Android.Resource.Color.Transparent) : v.GetMaterialColor(Resource.Attribute.colorPrimary)), vm => vm.IsSelected);
        }
        
        /// <summary>
        /// Protected so subclasses can add bindings to the same icon view. It is looked up by id on
        /// every read rather than cached.
        /// </summary>
        protected ImageView ImageView => FindViewById<ImageView>(Resource.Id.imbView);

        private View StartDividerView => FindViewById<View>(Resource.Id.startDividerView);
        
        private View Underline => FindViewById<View>(Resource.Id.underline);
    }
}
