/*
 * Binds the toolbar shown for a selected chart drawing to its view model: rotate, duplicate, edit,
 * price alert, remove, lock, coordinates and levels buttons. Each button's click, and sometimes
 * its long click, runs a view-model command. Visibility and Selected state follow view-model
 * flags. Where a button opens a sheet, Selected mirrors whether that sheet is open, so the icon
 * shows as highlighted while it is open. Child views are looked up by id from the layout named by
 * LayoutId when CreateBindings runs, and each binding call returns the set so bindings for one
 * view can be chained.
 */
namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    using System.Linq.Expressions;
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Widget;
    using Core.Binding;
    using Mobile.Droid.miriNex.Converters;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.Droid.Infrastructure.Views;
    using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;

    [Register("ctrader.ChartDrawingToolsPanelView")]
    public sealed class ChartDrawingToolsPanelView
        : BindableView<ChartDrawingToolsPanelView, IChartDrawingToolsPanelViewModel>
    {
        /// <summary>
        /// The single-argument constructor passes null attributes, which suits creating the view in
        /// code rather than from XML.
        /// </summary>
        public ChartDrawingToolsPanelView(Context context)
            : base(context, null)
        {
        }

        public ChartDrawingToolsPanelView(Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.AboveNormal;

        protected override int LayoutId => Resource.Layout.ChartDrawingToolsPanelView;

        /// <summary>
        /// These lookups run FindViewById on every access, so they find views only after the layout
        /// is inflated.
        /// </summary>
        private ImageView RotateCounterclockwiseImageView => FindViewById<ImageView>(Resource.Id.RotateCounterclockwiseImageView);

        private ImageView RotateClockwiseImageView => FindViewById<ImageView>(Resource.Id.RotateClockwiseImageView);

        private ImageView DuplicateImageView => FindViewById<ImageView>(Resource.Id.DuplicateImageView);

        private ImageView EditImageView => FindViewById<ImageView>(Resource.Id.EditImageView);

        private ImageView RemoveImageView => FindViewById<ImageView>(Resource.Id.RemoveImageView);

        private ImageView LockImageView => FindViewById<ImageView>(Resource.Id.LockImageView);

        private ImageView EditCoordinatesImageView => FindViewById<ImageView>(Resource.Id.EditCoordinatesImageView);

        private ImageView EditLevelsImageView => FindViewById<ImageView>(Resource.Id.EditLevelsImageView);

        private ImageView CreatePriceAlertView => FindViewById<ImageView>(Resource.Id.CreatePriceAlertView);

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<ChartDrawingToolsPanelView, IChartDrawingToolsPanelViewModel> set)
        {
            base.CreateBindings(set);

            // The rotate buttons are hidden rather than disabled when rotation in that direction
            // is not allowed.
            set.BindClick(
                    RotateCounterclockwiseImageView,
                    vm => vm.RotateCounterclockwiseCommand)
               .BindVisibility(
                    RotateCounterclockwiseImageView,
                    vm => vm.CanRotateCounterclockwise);

            set.BindClick(
                    RotateClockwiseImageView,
                    vm => vm.RotateClockwiseCommand)
               .BindVisibility(
                    RotateClockwiseImageView,
                    vm => vm.CanRotateClockwise);

            set.BindClick(DuplicateImageView, vm => vm.DuplicateCommand);

            // Edit has two actions: a short tap opens the editor sheet and a long press runs
            // EditCommand. Selected tracks whether the sheet is open.
            set
               .BindLongClick(EditImageView, vm => vm.EditCommand)
               .BindClick(EditImageView, vm => vm.OpenDrawingEditorSheetCommand)
               .BindOneWay(
                    EditImageView,
                    (v, value) => v.Selected = value,
                    vm => vm.IsDrawingEditorSheetOpen);

           // The alert button is shown only while CreatePriceAlertCommand can execute, so the tap
           // command's state also hides or shows the button. A long press opens the full alert
           // screen.
           set
               .BindClick(
                    CreatePriceAlertView,
                    vm => vm.CreatePriceAlertCommand)
               .BindLongClick(
                    CreatePriceAlertView,
                    vm => vm.OpenPriceAlertScreenCommand)
               .BindOneWay(
                    CreatePriceAlertView,
                    (v, value) => v.Selected = value,
                    vm => vm.IsPriceAlertCreationSheetOpened)
               .BindVisibilityFromCommandExecutability(
                    CreatePriceAlertView,
                    vm => vm.CreatePriceAlertCommand);

            set.BindClick(RemoveImageView, vm => vm.RemoveCommand);

            // IsLocked drives both the icon, picked through the converter, and Selected, so
            // toggling the lock changes the image and the highlight together.
            set.BindClick(
                    LockImageView,
                    vm => vm.ToggleLockCommand)
               .BindImageResourceFromId(
                    LockImageView,
                    vm => vm.IsLocked,
                    IsLockedToImageIdConverter.Instance)
               .BindOneWay(
                    LockImageView,
                    (v, value) => v.Selected = value,
                    vm => vm.IsLocked);

            // The coordinates button appears only when coordinate editing is enabled, and it stays
            // highlighted while its sheet is open.
            set.BindClick(
                    EditCoordinatesImageView,
                    vm => vm.OpenDrawingCoordinatesSheetCommand)
               .BindVisibility(
                    EditCoordinatesImageView,
                    vm => vm.IsCoordinatesEditingEnabled)
               .BindOneWay(
                    EditCoordinatesImageView,
                    (v, value) => v.Selected = value,
                    vm => vm.IsDrawingCoordinatesSheetOpen);

            // The levels button follows the same pattern, with visibility from
            // IsDrawingLevelsVisible and highlight from the levels sheet state.
            set.BindClick(
                    EditLevelsImageView,
                    vm => vm.OpenDrawingLevelsSheetCommand)
               .BindVisibility(
                    EditLevelsImageView,
                    vm => vm.IsDrawingLevelsVisible)
               .BindOneWay(
                    EditLevelsImageView,
                    (v, value) => v.Selected = value,
                    vm => vm.IsDrawingLevelsSheetOpen);
        }
    }
}
