/*
 * Shows a sheet of chart drawing tools split into five groups, each with a clickable header, an
 * underline and a panel, and ties them to an IChartDrawingsSheetViewModel through the binding set.
 * A tap on a header area runs that group's select command on the view model. The view model's
 * SelectedDrawingGroup then flows back two ways: directly into underline and panel visibility, and
 * through this view's SelectedDrawingGroup property, whose setter redraws every header's icon and
 * triangle. Each tool image is bound to its own add command, which drives both taps and enabled
 * state. All child views are fetched by resource id from the inflated layout on each access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;
using Core.Binding;
using Core.Binding.BindingContext;
using Core.Binding.Core;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet;

/// <summary>
/// The Register attribute exposes this class to Android's Java side under the given name, which is
/// the name a layout XML file must use to declare it.
/// </summary>
[Register("ctrader.ChartDrawingsSheetView")]
public sealed class ChartDrawingsSheetView : BindableConstraintView<ChartDrawingsSheetView, IChartDrawingsSheetViewModel>
{
    /// <summary>
    /// Used when the view is created from code, so it passes a null attribute set to the base
    /// constructor.
    /// </summary>
    public ChartDrawingsSheetView(Context context)
        : base(context, null)
    {
    }

    /// <summary>
    /// Used when Android inflates the view from XML and supplies the attributes declared there.
    /// </summary>
    public ChartDrawingsSheetView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet)
    {
    }

    public override InflatePriority InflatePriority => InflatePriority.High;

    /// <summary>
    /// The base class inflates this layout; every resource id looked up by the properties at the
    /// end of the class must exist in it.
    /// </summary>
    protected override int LayoutId => Resource.Layout.chart_drawings_panel_view;

    /// <summary>
    /// Holds the last group pushed in by the binding and starts at the enum's default value until
    /// the first push.
    /// </summary>
    SelectedDrawingGroup _selectedDrawingGroup;
    
    /// <summary>
    /// UsedImplicitly tells analyzers that the binding reaches this property by name, so it is not
    /// reported as unused.
    /// </summary>
    [UsedImplicitly]
    public SelectedDrawingGroup SelectedDrawingGroup
    {
        get => _selectedDrawingGroup;
        // The setter has no equality check, so even a repeat of the same value redraws all five
        // headers.
        set
        {
            _selectedDrawingGroup = value;
            // Header redraws depend on the field assigned just above, because UpdateGroupHeader
            // reads the property.
            UpdateGroupHeaders();
        }
    }

    protected override void CreateBindings(BindingDescriptionSet<ChartDrawingsSheetView, IChartDrawingsSheetViewModel> bindingSet)
    {
        // Base bindings are created first, and the bindings below are added to the same set.
        base.CreateBindings(bindingSet);
        
        // This single property binding makes the header icons and triangles follow the view
        // model's selection; the click bindings below only send commands and never set the
        // selection themselves.
        bindingSet.BindProperty(this, v => v.SelectedDrawingGroup, vm => vm.SelectedDrawingGroup);
        
        // Each group uses one pattern: its click area sends a select command, and its underline
        // and panel visibility are bound to SelectedDrawingGroup with that group's constant as the
        // converter parameter. If the selection is Lines, only the Lines underline and panel match
        // their parameter, and the other four groups' pairs do not.
        bindingSet.BindClick(LinesClickArea, vm => vm.SelectLinesGroupCommand)
            .BindVisibility(LinesUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Lines)
            .BindVisibility(LinesPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Lines);

        bindingSet.BindClick(PriceAdvisorsClickArea, vm => vm.SelectPriceAdvisorsGroupCommand)
            .BindVisibility(PriceAdvisorsUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.PriceAdvisors)
            .BindVisibility(PriceAdvisorsPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.PriceAdvisors);
        
        bindingSet.BindClick(FiguresClickArea, vm => vm.SelectFiguresGroupCommand)
            .BindVisibility(FiguresUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Figures)
            .BindVisibility(FiguresPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Figures);
        
        // The Fibonacci header group is separate from the Fibonacci tool buttons bound below; each
        // has its own views and commands.
        bindingSet.BindClick(FibonacciClickArea, vm => vm.SelectFibonacciGroupCommand)
            .BindVisibility(FibonacciUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Fibonacci)
            .BindVisibility(FibonacciPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Fibonacci);
        
        bindingSet.BindClick(IconsClickArea, vm => vm.SelectIconsGroupCommand)
            .BindVisibility(IconsUnderline, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Icons)
            .BindVisibility(IconsPanel, vm => vm.SelectedDrawingGroup, EqualToVisibleNotEqualToGoneConverter.Instance, SelectedDrawingGroup.Icons);
        
        // Each tool image gets both its click and its enabled state from its add command, so a
        // command that cannot execute also shows its image as disabled. Blank lines split the
        // tools into sets, but which panel holds each image is set by the layout, not by this
        // order.
        bindingSet
            .BindClickAndEnabilityIgnoreQuickClick(HorizontalLineImageView, vm => vm.AddHorizontalLineCommand)
            .BindClickAndEnabilityIgnoreQuickClick(VerticalLineImageView, vm => vm.AddVerticalLineCommand)
            .BindClickAndEnabilityIgnoreQuickClick(TrendLineImageView, vm => vm.AddTrendLineCommand)
            .BindClickAndEnabilityIgnoreQuickClick(RayImageView, vm => vm.AddRayCommand)

            .BindClickAndEnabilityIgnoreQuickClick(FibonacciRetracementImageView, vm => vm.AddFibonacciRetracementCommand)
            .BindClickAndEnabilityIgnoreQuickClick(FibonacciExpansionImageView, vm => vm.AddFibonacciExpansionCommand)
            .BindClickAndEnabilityIgnoreQuickClick(EquidistantPriceChannelImageView, vm => vm.AddEquidistantPriceChannelCommand)
        
            .BindClickAndEnabilityIgnoreQuickClick(RectangleImageView, vm => vm.AddRectangleCommand)
            .BindClickAndEnabilityIgnoreQuickClick(TextImageView, vm => vm.AddTextCommand)
            .BindClickAndEnabilityIgnoreQuickClick(EllipseImageView, vm => vm.AddEllipseCommand)
            .BindClickAndEnabilityIgnoreQuickClick(ArrowLineImageView, vm => vm.AddArrowLineCommand)
            .BindClickAndEnabilityIgnoreQuickClick(TriangleImageView, vm => vm.AddTriangleCommand)
            
            .BindClickAndEnabilityIgnoreQuickClick(PitchforkAndrewsImageView, vm => vm.AddPitchforkAndrewsCommand)
            .BindClickAndEnabilityIgnoreQuickClick(PitchforkSchiffImageView, vm => vm.AddPitchforkSchiffCommand)
            .BindClickAndEnabilityIgnoreQuickClick(PitchforkModifiedSchiffImageView, vm => vm.AddPitchforkModifiedSchiffCommand)
            .BindClickAndEnabilityIgnoreQuickClick(FibonacciArc3ImageView, vm => vm.AddFibonacciArcCommand)
            .BindClickAndEnabilityIgnoreQuickClick(FibonacciTimezonesImageView, vm => vm.AddFibonacciTimezonesCommand)
            .BindClickAndEnabilityIgnoreQuickClick(FibonacciFan3ImageView, vm => vm.AddFibonacciFanCommand);
    }

    /// <summary>
    /// One call per group redraws all five headers every time. When the selection equals one of
    /// these five values, exactly one header shows as selected.
    /// </summary>
    void UpdateGroupHeaders()
    {
        UpdateGroupHeader(LinesIcon, LinesTriangle, SelectedDrawingGroup.Lines);
        UpdateGroupHeader(PriceAdvisorsIcon, PriceAdvisorsTriangle, SelectedDrawingGroup.PriceAdvisors);
        UpdateGroupHeader(FiguresIcon, FiguresTriangle, SelectedDrawingGroup.Figures);
        UpdateGroupHeader(FibonacciIcon, FibonacciTriangle, SelectedDrawingGroup.Fibonacci);
        UpdateGroupHeader(IconsIcon, IconsTriangle, SelectedDrawingGroup.Icons);
    }
    
    /// <summary>
    /// The same comparison drives all three updates. With the selection at Fibonacci and the Lines
    /// views passed in, both Selected flags become false and the triangle gets the down drawable.
    /// With the Fibonacci views, both flags become true and the triangle gets the up drawable. The
    /// Selected flag lets any state-dependent drawables on these image views change look.
    /// </summary>
    void UpdateGroupHeader(ImageView iconImageView, ImageView triangleImageView, SelectedDrawingGroup group)
    {
        iconImageView.Selected = SelectedDrawingGroup == group;
        triangleImageView.Selected = SelectedDrawingGroup == group;
        // ContextCompat.GetDrawable loads the drawable resource on each call, so every redraw of
        // each header fetches a drawable again.
        triangleImageView.SetImageDrawable(ContextCompat.GetDrawable(Context, SelectedDrawingGroup == group
            ? Resource.Drawable.chart_drawings_group_header_triangle_up
            : Resource.Drawable.chart_drawings_group_header_triangle_down));
    }
    
    /// <summary>
    /// Every view property below calls FindViewById on each access and caches nothing. Each one
    /// therefore needs the layout to be inflated first, and each click or visibility binding
    /// resolves its view at the time the binding is created.
    /// </summary>
    View GroupsPanelDivider => FindViewById<View>(Resource.Id.chart_drawings_panel_view_groups_panel_divider);
    
    /// <summary>
    /// The six ids for each group follow one naming scheme: click area, underline, icon, triangle,
    /// panel and divider.
    /// </summary>
    View LinesClickArea => FindViewById<View>(Resource.Id.chart_drawings_panel_view_lines_click_area);
    View LinesUnderline => FindViewById<View>(Resource.Id.chart_drawings_panel_view_lines_underline);
    ImageView LinesIcon => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_lines_icon);
    ImageView LinesTriangle => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_lines_triangle);
    ConstraintLayout LinesPanel => FindViewById<ConstraintLayout>(Resource.Id.chart_drawings_panel_view_lines_panel);
    View LinesDivider => FindViewById<View>(Resource.Id.chart_drawings_panel_view_lines_divider);

    View PriceAdvisorsClickArea => FindViewById<View>(Resource.Id.chart_drawings_panel_view_price_advisors_click_area);
    View PriceAdvisorsUnderline => FindViewById<View>(Resource.Id.chart_drawings_panel_view_price_advisors_underline);
    ImageView PriceAdvisorsIcon => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_price_advisors_icon);
    ImageView PriceAdvisorsTriangle => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_price_advisors_triangle);
    ConstraintLayout PriceAdvisorsPanel => FindViewById<ConstraintLayout>(Resource.Id.chart_drawings_panel_view_price_advisors_panel);
    View PriceAdvisorsDivider => FindViewById<View>(Resource.Id.chart_drawings_panel_view_price_advisors_divider);

    View FiguresClickArea => FindViewById<View>(Resource.Id.chart_drawings_panel_view_figures_click_area);
    View FiguresUnderline => FindViewById<View>(Resource.Id.chart_drawings_panel_view_figures_underline);
    ImageView FiguresIcon => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_figures_icon);
    ImageView FiguresTriangle => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_figures_triangle);
    ConstraintLayout FiguresPanel => FindViewById<ConstraintLayout>(Resource.Id.chart_drawings_panel_view_figures_panel);
    View FiguresDivider => FindViewById<View>(Resource.Id.chart_drawings_panel_view_figures_divider);

    View FibonacciClickArea => FindViewById<View>(Resource.Id.chart_drawings_panel_view_fibonacci_click_area);
    View FibonacciUnderline => FindViewById<View>(Resource.Id.chart_drawings_panel_view_fibonacci_underline);
    ImageView FibonacciIcon => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_fibonacci_icon);
    ImageView FibonacciTriangle => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_fibonacci_triangle);
    ConstraintLayout FibonacciPanel => FindViewById<ConstraintLayout>(Resource.Id.chart_drawings_panel_view_fibonacci_panel);
    View FibonacciDivider => FindViewById<View>(Resource.Id.chart_drawings_panel_view_fibonacci_divider);

    View IconsClickArea => FindViewById<View>(Resource.Id.chart_drawings_panel_view_icons_click_area);
    View IconsUnderline => FindViewById<View>(Resource.Id.chart_drawings_panel_view_icons_underline);
    ImageView IconsIcon => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_icon);
    ImageView IconsTriangle => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_triangle);
    ConstraintLayout IconsPanel => FindViewById<ConstraintLayout>(Resource.Id.chart_drawings_panel_view_icons_panel);
    View IconsDivider => FindViewById<View>(Resource.Id.chart_drawings_panel_view_icons_divider);

    /// <summary>
    /// All tool image ids, including the line and Fibonacci tools, use the icons_panel prefix, so
    /// the id does not show which group panel holds the image in the layout.
    /// </summary>
    ImageView HorizontalLineImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_horizontal_line_image);
    ImageView VerticalLineImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_vertical_line_image);
    ImageView TrendLineImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_trend_line_image);
    ImageView RayImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_ray_image);

    ImageView FibonacciRetracementImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_fibonacci_retracement_image);
    ImageView FibonacciExpansionImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_fibonacci_expansion_image);
    ImageView EquidistantPriceChannelImageView =>
        FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_equidistant_price_channel_image);

    ImageView RectangleImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_rectangle_image);
    ImageView TextImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_text_image);
    ImageView EllipseImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_ellipse_image);
    ImageView ArrowLineImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_arrow_line_image);
    ImageView TriangleImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_triangle_image);

    /// <summary>
    /// These two ids carry a _3 suffix even though the commands bound to them have none.
    /// </summary>
    ImageView FibonacciArc3ImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_fibonacci_arc_3_image);
    ImageView PitchforkAndrewsImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_pitchfork_andrews_image);
    ImageView PitchforkSchiffImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_pitchfork_schiff_image);
    ImageView PitchforkModifiedSchiffImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_pitchfork_modified_schiff_image);
    ImageView FibonacciTimezonesImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_fibonacci_timezones_image);
    ImageView FibonacciFan3ImageView => FindViewById<ImageView>(Resource.Id.chart_drawings_panel_view_icons_panel_fibonacci_fan_3_image);

}
