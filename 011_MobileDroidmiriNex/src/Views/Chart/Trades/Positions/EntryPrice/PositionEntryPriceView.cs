/*
 * Composes a position's entry-price marker on the chart from three child views: a dot-dash price
 * line, an entry point marker and the details label. CreateBindings pushes view-model values into
 * each child, and Price and PanelContext go to all three so they line up on the same price row.
 * The children exist only after AddSubviews has run with a non-null Context. While attached, this
 * view republishes the details label's BoundsChanged as its own.
 */
namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;

using System;
using System.Diagnostics.CodeAnalysis;
using Controls;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Extensions;
using Mobile.Droid.miriNex.Extensions;
using global::Android.Content;
using global::Android.Util;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Geometry;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.Droid.miriNex.Services.Cache;
using ViewModels;

public class PositionEntryPriceView :
    BindableFrameLayout<PositionEntryPriceView, IPositionEntryPriceViewModel>,
    IViewWithBounds
{
    public PositionEntryPriceView(Context context)
        : base(context, attributeSet: null) { }

    public PositionEntryPriceView(Context context, IAttributeSet attributeSet)
        : base(context, attributeSet) { }

    private PositionDetailsView PositionDetailsView { get; set; }

    private EntryPointView EntryPointView { get; set; }

    private Axes.Y.PriceLineView LineView { get; set; }

    /// <summary>
    /// Reports only the details label's box, or Bounds.Empty when the children were never created.
    /// </summary>
    public Bounds Bounds => PositionDetailsView?.Bounds ?? Bounds.Empty;

    public event Action BoundsChanged;

    protected override void CreateBindings(BindingDescriptionSet<PositionEntryPriceView, IPositionEntryPriceViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);
        
        bindingSet.BindOneWay(PositionDetailsView, (v, value) => v.IsExpanded = value, vm => vm.PositionDetails.IsExpanded);
        bindingSet.BindOneWay(PositionDetailsView, (v, value) => v.Size = value, vm => vm.PositionDetails.FormattedSizeViewModel.Value);
        bindingSet.BindOneWay(PositionDetailsView, (v, value) => v.TradeSide = value, vm => vm.PositionDetails.TradeSide);
        bindingSet.BindOneWay(PositionDetailsView, (v, value) => v.Pips = value, vm => vm.PositionDetails.PipsWithTitle);
        bindingSet.BindOneWay(PositionDetailsView, (v, value) => v.Price = value, vm => vm.Price);
        bindingSet.BindOneWayNullifyOnDispose(PositionDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        bindingSet.BindOneWay(PositionDetailsView, (v, value) => v.Profit = value, vm => vm.PositionDetails.ProfitFormattedWithPrefixViewModel.Value);

        bindingSet.BindOneWay(EntryPointView, (v, value) => v.Price = value, vm => vm.Price);
        bindingSet.BindOneWay(EntryPointView, (v, value) => v.TimeInUtc = value, vm => vm.TimeInUtc);
        bindingSet.BindOneWayNullifyOnDispose(EntryPointView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        bindingSet.BindOneWay(EntryPointView, (v, value) => v.TradeSide = value, vm => vm.TradeSide);
        
        bindingSet.BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price);
        // The line's color comes from TradeSide through the same ToColor extension that the
        // details label uses for its fill.
        bindingSet.BindOneWay(LineView, (v, value) => v.Color = value.ToColor(this), vm => vm.TradeSide);
        bindingSet.BindOneWay(LineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
        bindingSet.BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
    }

    protected override void AddSubviews()
    {
        // With no Context the children stay null, and Bounds and the attach and detach handlers
        // tolerate that.
        if (Context == null)
        {
            return;
        }

        PositionDetailsView = new(Context, attributeSet: null);
        EntryPointView = new(Context, attributeSet: null);
        // The line starts transparent at the default width, and the TradeSide binding then
        // supplies its visible color.
        LineView = new(Context, attributeSet: null)
        {
            LineParameters = Chart.Drawings.LineParameters.CreateDotDash(
                global::Android.Graphics.Color.Transparent,
                DefaultLineWidthProvider.GetDefaultLineWidthInPixels()
            ),
        };
        // Falls back to a zero start margin when Resources is null.
        LineView.SetStartMargin(Resources?.GetDimension(Resource.Dimension.lineEntryPointItemMargin) ?? 0.0f);
        // Children are added bottom to top. In a FrameLayout later children draw over earlier
        // ones, so the details label sits above the marker and the line.
        AddView(child: LineView);
        AddView(child: EntryPointView);
        AddView(child: PositionDetailsView);
    }

    protected override void OnLayoutAttachedToWindow()
    {
        base.OnLayoutAttachedToWindow();
        
        // Subscribing on attach and unsubscribing on detach keeps exactly one handler across
        // repeated attach and detach cycles.
        if (PositionDetailsView != null)
        {
            PositionDetailsView.BoundsChanged += OnDetailsViewBoundsChanged;
        }
    }

    private void OnDetailsViewBoundsChanged()
    {
        // Forwards the child's notification, which the child raises after each of its draws.
        BoundsChanged.Raise();
    }

    protected override void OnLayoutDetachedFromWindow()
    {
        if (PositionDetailsView != null)
        {
            PositionDetailsView.BoundsChanged -= OnDetailsViewBoundsChanged;
        }

        base.OnLayoutDetachedFromWindow();
    }

    protected override void RemoveSubviews()
    {
        // Removes the same three children, while the properties still hold the removed instances.
        RemoveView(child: LineView);
        RemoveView(child: EntryPointView);
        RemoveView(child: PositionDetailsView);
    }
}
