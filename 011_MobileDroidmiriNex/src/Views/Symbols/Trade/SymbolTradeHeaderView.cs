/*
 * Fills the trade screen header for one symbol: name, description, status and favourite icons,
 * daily change in percent and pips, and high, low and spread. Prebind first writes most views
 * directly from the view model's current values and returns BindMode.OneTime. CreateBindings then
 * attaches live bindings to the same views, using the same converters and format strings. The
 * status and favourite icons also send taps to commands on InfoViewModel.
 */
using System.Linq.Expressions;
using Android.Content;
using JetBrains.Annotations;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;
using Core.Binding.BindingContext;
using Common.Domain.Symbols;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.Symbols.Trade;
using System;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Symbols.Trade;

[Register("mirinex.SymbolTradeHeaderView")]
public class SymbolTradeHeaderView : BindableConstraintView<SymbolTradeHeaderView, ISymbolTradeHeaderViewModel>
{
    #region View refs
    
    /// <summary>
    /// View refs are looked up with FindViewById on every access, not cached.
    /// </summary>
    private TextView SpreadTextView                 => FindViewById<TextView    >(Resource.Id.spreadTextView);
    private TextView LowTextView                    => FindViewById<TextView    >(Resource.Id.lowTextView);
    private TextView HighTextView                   => FindViewById<TextView    >(Resource.Id.highTextView);
    private TextView PriceDeviationInPipsTextView   => FindViewById<TextView    >(Resource.Id.priceDeviationInPipsTextView);
    private TextView PriceDeviationInPercentageTextView => FindViewById<TextView>(Resource.Id.priceDeviationInPercentageTextView);
    private TextView SymbolNameTextView             => FindViewById<TextView    >(Resource.Id.symbolNameTextView);
    private TextView SymbolDescriptionTextView      => FindViewById<TextView    >(Resource.Id.symbolDescriptionTextView);
    private ImageView StatusImageView               => FindViewById<ImageView   >(Resource.Id.statusImageView);
    private ImageView FavoriteImageView             => FindViewById<ImageView   >(Resource.Id.favoriteImageView);

    #endregion

    #region Localization

    /// <summary>
    /// A non-breaking space (U+00A0) joins each label to its value, so a line wrap cannot split
    /// "H:" from its number. The value given to StringFormatConverter fills {0}, so a high of
    /// 1.2345 becomes "H:" followed by the non-breaking space and "1.2345".
    /// </summary>
    private static readonly string _highFormat   = @"H:" + "\u00A0" + @"{0}";
    private static readonly string _lowFormat    = @"L:" + "\u00A0" + @"{0}";
    private static readonly string _spreadFormat = @"S:" + "\u00A0" + @"{0}";

    #endregion
    
    #region Overrides

    /// <summary>
    /// Passes a null attribute set to the base for construction from code.
    /// </summary>
    [UsedImplicitly]
    public SymbolTradeHeaderView(Context context)
        : base(context, null)
    {
    }

    public SymbolTradeHeaderView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
    }

    protected override int LayoutId => Resource.Layout.SymbolTradeHeaderView;
    
    /// <summary>
    /// Calls the base first, then sets images, visibility, text and colours from the view model's
    /// values at this moment.
    /// </summary>
    public override BindMode Prebind(ISymbolTradeHeaderViewModel viewModel)
    {
        base.Prebind(viewModel);

        var statusImageId = SymbolStatusIconToLargeImageIdConverter.Convert(viewModel.InfoViewModel.Status.SymbolStatusIcon);
        StatusImageView.SetImageResource(statusImageId);
        // The status icon is hidden only while StatusButtonStatus is Pending. Further down, the
        // favourite icon is hidden only when FavoriteButtonStatus is NotSupported.
        StatusImageView.Visibility = viewModel.StatusButtonStatus == StatusButtonStatus.Pending
            ? ViewStates.Gone
            : ViewStates.Visible;

        var favoriteImageId = BelongsToCurrentWatchlistToStarImageConverter.Convert(viewModel.InfoViewModel.IsBelongsToCurrentWatchlist);
        FavoriteImageView.SetImageResource(favoriteImageId);
        FavoriteImageView.Visibility = viewModel.FavoriteButtonStatus == FavoriteButtonStatus.NotSupported
            ? ViewStates.Gone
            : ViewStates.Visible;

        SymbolNameTextView.Text = viewModel.InfoViewModel.Name;
        // primaryColor is resolved against this view with the primaryTint attribute and reused
        // below for high, low and spread. The name's own colour is resolved separately against the
        // name view with no attribute.
        var primaryColor = SymbolStateToTextColorConverter.ConvertStatic(viewModel.InfoViewModel.Status.SymbolState, this, Resource.Attribute.primaryTint);
        SymbolNameTextView.SetTextColor(SymbolStateToTextColorConverter.ConvertStatic(viewModel.InfoViewModel.Status.SymbolState, SymbolNameTextView, null));

        // The colour is derived from the deviation object and the text from the formatted
        // deviation value, so each is converted on its own.
        var dailyChangePercentColor = DailyChangeToColorConverter.Convert(viewModel.InfoViewModel.SymbolPriceDeviationInPercentage, PriceDeviationInPercentageTextView);
        PriceDeviationInPercentageTextView.Text = DailyChangePercentConverter.Convert(viewModel.InfoViewModel.PriceDeviationInPercentage);
        PriceDeviationInPercentageTextView.SetTextColor(dailyChangePercentColor);

        var dailyChangeColorPips = DailyChangeToColorConverter.Convert(viewModel.InfoViewModel.SymbolPriceDeviationInPips, PriceDeviationInPipsTextView);
        PriceDeviationInPipsTextView.Text = DailyChangePipsConverter.Convert(viewModel.InfoViewModel.PriceDeviationInPips);
        PriceDeviationInPipsTextView.SetTextColor(dailyChangeColorPips);

        HighTextView.Text = StringFormatConverter.ConvertStatic(_highFormat, viewModel.InfoViewModel.High);
        HighTextView.SetTextColor(primaryColor);
        LowTextView.Text = StringFormatConverter.ConvertStatic(_lowFormat, viewModel.InfoViewModel.Low);
        LowTextView.SetTextColor(primaryColor);

        // QuotesViewModel can be null, and then the spread text and colour are left as they are.
        if (viewModel.QuotesViewModel != null)
        {
            SpreadTextView.Text = StringFormatConverter.ConvertStatic(_spreadFormat, viewModel.QuotesViewModel.Spread);
            SpreadTextView.SetTextColor(primaryColor);
        }

        return BindMode.OneTime;
    }

    protected override void CreateBindings(BindingDescriptionSet<SymbolTradeHeaderView, ISymbolTradeHeaderViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // Each icon gets three chained bindings: tap and enabled state to a command, visibility
        // through a status converter, and the image through the same converter Prebind used.
        bindingSet.BindClickAndEnability(FavoriteImageView, vm => vm.InfoViewModel.ManageSymbolInWatchlistsCommand)
            .BindVisibility(FavoriteImageView, vm => vm.FavoriteButtonStatus, FavoriteButtonStatusToVisibleConverter.Instance)
            .BindDrawableId(FavoriteImageView, vm => vm.InfoViewModel.IsBelongsToCurrentWatchlist, BelongsToCurrentWatchlistToStarImageConverter.Instance);

        bindingSet.BindClickAndEnability(StatusImageView, vm => vm.InfoViewModel.DescribeSymbolStateCommand)
            .BindVisibility(StatusImageView, vm => vm.StatusButtonStatus, StatusButtonStatusToVisibleConverter.Instance)
            .BindImageResourceFromId(StatusImageView, vm => vm.InfoViewModel.Status.SymbolStatusIcon, SymbolStatusIconToLargeImageIdConverter.Instance);

        bindingSet.BindText(SymbolNameTextView, vm => vm.InfoViewModel.Name);
        bindingSet.BindText(SymbolDescriptionTextView, vm => vm.InfoViewModel.Description);

        bindingSet.BindText(PriceDeviationInPercentageTextView, vm => vm.InfoViewModel.PriceDeviationInPercentage,
                DailyChangePercentConverter.Instance);
        // The cast to an Expression gives the source property the type ISymbolPriceDeviation for
        // this BindOneWay call. The lambda applies the text colour again whenever that source
        // changes.
        bindingSet.BindOneWay(
            PriceDeviationInPercentageTextView,
            (v, deviation) => v.ApplyDailyChangeTextColor(deviation),
            (Expression<Func<ISymbolTradeHeaderViewModel, ISymbolPriceDeviation>>)(vm => vm.InfoViewModel.SymbolPriceDeviationInPips));

        bindingSet.BindText(PriceDeviationInPipsTextView, vm => vm.InfoViewModel.PriceDeviationInPips,
            DailyChangePipsConverter.Instance);
        bindingSet.BindOneWay(PriceDeviationInPipsTextView, (v, deviation) => v.ApplyDailyChangeTextColor(deviation), vm => vm.InfoViewModel.SymbolPriceDeviationInPips);

        // High, low and spread pass the same format strings as Prebind as the converter parameter,
        // so live updates keep the "H:", "L:" and "S:" labels.
        bindingSet.BindText(HighTextView, vm => vm.InfoViewModel.High,
            StringFormatConverter.Instance, _highFormat);

        bindingSet.BindText(LowTextView, vm => vm.InfoViewModel.Low,
            StringFormatConverter.Instance, _lowFormat);
        
        bindingSet.BindText(SpreadTextView, vm => vm.QuotesViewModel.Spread,
            StringFormatConverter.Instance, _spreadFormat);
    }

    #endregion
}
