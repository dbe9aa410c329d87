/*
 * Drives one settings row that edits a drawing's color and opacity, switching between two layouts.
 * The collapsed layout shows an opacity slider and a round color swatch; tapping the swatch sets
 * IsColorRowVisible, which hides that layout and shows a horizontal scrolling list of selectable
 * colors with a back button and divider. Click handlers are hooked in OnAttachedToWindow and
 * unhooked in OnDetachedFromWindow, and detaching also collapses the row. Each time the colors
 * list rebuilds its item views, the holder queues a low-priority UI-thread job that animates the
 * list so the selected color is centered. A cancellation token makes sure only the latest of these
 * jobs runs, and Dispose cancels the pending job and the running animation.
 */
using System;
using System.Linq;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;
using Core.Binding.BindingContext;
using Core.Framework.Extension;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Android.Animation;
using Common.Domain.Application;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Drawings.Settings;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public sealed class DrawingSettingColorAndOpacityRowItemView : BaseRecyclerViewHolder<ColorAndOpacityRowParameterViewModel>
    {
        /// <summary>
        /// Set first thing in Dispose, even when disposing is false; the sync handler checks it so
        /// that sync events arriving after disposal do nothing.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// The current scroll animation; a running one is cancelled before a new one starts so two
        /// animations never drive ScrollX at once.
        /// </summary>
        private Animator _scrollAnimator;
        /// <summary>
        /// Token for the most recently queued scroll job; each sync cancels the previous token and
        /// replaces it.
        /// </summary>
        private PrivateCancellationToken _scrollToSelectedCancellationToken;
        private const int AutoscrollDurationMilliseconds = 200;

        /// <summary>
        /// Each of these view properties calls FindViewById on every access instead of storing the
        /// result.
        /// </summary>
        private SeekBar Slider => FindViewById<SeekBar>(Resource.Id.DrawingParametersViewHolder_slider);

        private ImageView LeftImage => FindViewById<ImageView>(Resource.Id.DrawingParametersViewHolder_left_icon);

        private ImageView RightImage => FindViewById<ImageView>(Resource.Id.DrawingParametersViewHolder_right_icon);

        private View ColorIconView => FindViewById<View>(Resource.Id.DrawingParametersViewHolder_color_icon_view);

        private HorizontalScrollView ColorRow => FindViewById<HorizontalScrollView>(Resource.Id.DrawingParametersViewHolder_color_row);

        private ConstraintLayout MainViewContainer => FindViewById<ConstraintLayout>(Resource.Id.DrawingParametersViewHolder_container);

        private HorizontalItemsControl HorizontalItemsControl => FindViewById<HorizontalItemsControl>(Resource.Id.DrawingParametersViewHolder_itemsContol);

        private Button CustomButton => FindViewById<Button>(Resource.Id.DrawingParametersViewHolder_custom_button);

        private Button BackButton => FindViewById<Button>(Resource.Id.DrawingParametersViewHolder_back_button);

        private View CustomButtonUnderlineView => FindViewById<View>(Resource.Id.DrawingParametersViewHolder_underlining_view);

        private View DividerBetweenBackAndColorsList => FindViewById<View>(Resource.Id.DrawingParametersViewHolder_divider_between_back_and_colors_list);

        public DrawingSettingColorAndOpacityRowItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private bool _isColorRowVisible;

        /// <summary>
        /// The two layouts are exclusive: true hides the main container and shows the color row,
        /// back button and divider, false does the reverse. A view that is not found is skipped
        /// rather than dereferenced.
        /// </summary>
        [UsedImplicitly]
        public bool IsColorRowVisible
        {
            get => _isColorRowVisible;
            set
            {
                _isColorRowVisible = value;
                if (MainViewContainer != null)
                {
                    MainViewContainer.Visibility = IsColorRowVisible ? ViewStates.Gone : ViewStates.Visible;
                }

                if (ColorRow != null)
                {
                    ColorRow.Visibility = IsColorRowVisible ? ViewStates.Visible : ViewStates.Gone;
                }

                if (BackButton != null)
                {
                    BackButton.Visibility = IsColorRowVisible ? ViewStates.Visible : ViewStates.Gone;
                }

                if (DividerBetweenBackAndColorsList != null)
                {
                    DividerBetweenBackAndColorsList.Visibility = IsColorRowVisible ? ViewStates.Visible : ViewStates.Gone;
                }

                // Raised on every assignment, including one that does not change the value.
                IsColorRowVisibleChanged.Raise();
            }
        }
        [UsedImplicitly]
        public event EventHandler IsColorRowVisibleChanged;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<ColorAndOpacityRowParameterViewModel>, ColorAndOpacityRowParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Installed before the bindings below, so the item views built for SelectableColors
            // come from ViewFactory.
            HorizontalItemsControl.SetViewFactory(new Func<object, Android.Content.Context, View>(ViewFactory));

            // The view model can open or close the color row through this one-way binding, while
            // local taps set the property directly without writing back.
            bindingSet
                .BindProperty(this, v => v.IsColorRowVisible, vm => vm.IsColorRowVisible, Core.Binding.Bindings.BindingMode.OneWay)
                .BindProgressBarValue(Slider, vm => vm.SliderOpacityDrawingParameterViewModel.Value, vm => vm.SliderOpacityDrawingParameterViewModel.MaxValue)
                .BindOneWay(ColorIconView, (v, value) =>
                    {
                        // The swatch is redrawn as a color ring whenever the parameter's ARGB
                        // changes.
                        v.Background = ColorRingDrawableFactory.CreateColorRingDrawable(value.ToAndroidColor(), false);
                    }, vm => vm.ColorParameterViewModel.Argb)
                .BindProperty(HorizontalItemsControl, v => v.ItemsSource, vm => vm.ColorRowParameterViewModel.SelectableColors, Core.Binding.Bindings.BindingMode.OneWay)
                .BindClick(CustomButton, vm => vm.ColorRowParameterViewModel.SelectCustomColorCommand)
                .BindOneWayCombining(CustomButton, (c, value) =>
                {
                    c.SetTextColor(value != null ? value.Value.ToAndroidColor() : c.GetMaterialColor(Resource.Attribute.textColorPrimary));
                }, 
                    ObjectAndArgbToArgbWhenObjectNullCombiner.Instance, vm => vm.ColorRowParameterViewModel.SelectedColorViewModel, vm => vm.ColorRowParameterViewModel.Argb)
                .BindOneWayCombining(CustomButtonUnderlineView, (d, value) =>
                    {
                        // The underline uses the same merged value: visible in that color when
                        // present, hidden (Gone) when null.
                        if (value != null)
                        {
                            d.Visibility = ViewStates.Visible;
                            d.SetBackgroundColor(value.Value.ToAndroidColor());
                        }
                        else
                        {
                            d.Visibility = ViewStates.Gone; 
                        }
                    }, 
                    ObjectAndArgbToArgbWhenObjectNullCombiner.Instance, 
                    vm => vm.ColorRowParameterViewModel.SelectedColorViewModel, 
                    vm => vm.ColorRowParameterViewModel.Argb);
        }

        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Only the swatch reacts to taps, so the left icon is made non-clickable.
            LeftImage.Clickable = false;
            ColorIconView.Click += ShowColorRow;
            BackButton.Click += HideColorRow;
            HorizontalItemsControl.ViewModelsToViewsSynced += HorizontalItemsControlOnViewModelsToViewsSynced;
        }

        public override void OnDetachedFromWindow()
        {
            HorizontalItemsControl.ViewModelsToViewsSynced -= HorizontalItemsControlOnViewModelsToViewsSynced;
            ColorIconView.Click -= ShowColorRow;
            BackButton.Click -= HideColorRow;
            // The row is collapsed on detach, so it shows the main layout when it is attached
            // again.
            IsColorRowVisible = false;

            base.OnDetachedFromWindow();
        }

        private void ShowColorRow(object sender, EventArgs e)
        {
            IsColorRowVisible = true;
        }

        private void HideColorRow(object sender, EventArgs e)
        {
            IsColorRowVisible = false;
        }

        /// <summary>
        /// Builds one color cell per item; the direct cast means an item that is not an
        /// IColorViewModel throws InvalidCastException.
        /// </summary>
        private static View ViewFactory(object viewModel, Android.Content.Context context)
        {
            var result = new DrawingSheetSelectableColorView(context, null)
            {
                DataContext = (Mobile.ViewModels.Controls.ColorPicker.IColorViewModel)viewModel
            };
            return result;
        }

        private void HorizontalItemsControlOnViewModelsToViewsSynced()
        {
            if (_isDisposed)
            {
                return;
            }
            // The `as` cast yields null when DataContext is another type, and then nothing is
            // scrolled.
            var dataContext = (DataContext as ColorAndOpacityRowParameterViewModel)?.ColorRowParameterViewModel;

            // Runs only when the data context carries a ColorRowParameterViewModel.
            if (dataContext is ColorRowParameterViewModel colorRowParameterViewModel)
            {
                var colorChildren = HorizontalItemsControl.ItemsPanel.EnumerateDirectChildren()
                    .OfType<DrawingSheetSelectableColorView>().ToArray();
                // Picks the cell whose DataContext is the selected color view model, falling back
                // to the last cell when none matches.
                var selectedColorView = colorChildren.FirstOrDefault(child =>
                                            child.DataContext == colorRowParameterViewModel.SelectedColorViewModel) ??
                                        colorChildren.Last();

                // Cancelling the old token drops any scroll job queued by an earlier sync, so only
                // the newest selection is acted on.
                _scrollToSelectedCancellationToken?.Cancel();
                _scrollToSelectedCancellationToken = new PrivateCancellationToken();
                
                // Runs later on the UI thread at low priority; the cell's position and the row's
                // width are read when the job runs, not when it is queued.
                RootResolver.Instance.Resolve<IUIThreadDispatcher>().ExecuteAsync(() =>
                {
                    // Scrolls only when the cell sticks out of the visible window, which spans
                    // ScrollX to ScrollX + Width.
                    if (selectedColorView.Left < ColorRow.ScrollX ||
                        selectedColorView.Right > ColorRow.ScrollX + ColorRow.Width)
                    {
                        // Checked inside the job as well, so a job superseded after it was
                        // dispatched stops here.
                        if (_scrollToSelectedCancellationToken.IsCanceled)
                        {
                            return;
                        }
                        
                        if (_scrollAnimator?.IsRunning ?? false)
                        {
                            _scrollAnimator.Cancel();
                        }

                        // The target centers the cell: Left 300, Right 380 and Width 200 give (300
                        // + 380 − 200) / 2 = 240, so the cell sits at 60–140 inside the 200-wide
                        // window.
                        _scrollAnimator = ObjectAnimator.OfInt(ColorRow, "ScrollX",
                            new[] {ColorRow.ScrollX, (selectedColorView.Left + selectedColorView.Right - ColorRow.Width) / 2})
                            .NotNull().SetDuration(AutoscrollDurationMilliseconds);
                        _scrollAnimator.Start();
                    }
                }, DispatcherPriority.Low, _scrollToSelectedCancellationToken.PublicToken);
            }
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            CustomButton.Text = MobileStrings.Custom;
        }

        /// <summary>
        /// Inside the disposing branch it cancels the pending scroll job, stops and disposes the
        /// animator, and unsubscribes from the sync event.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _isDisposed = true;
            
            if (disposing)
            {
                _scrollToSelectedCancellationToken?.TryCancel();
                if (_scrollAnimator?.IsRunning ?? false)
                {
                    _scrollAnimator.Cancel();
                }

                _scrollAnimator?.Dispose();
                HorizontalItemsControl.ViewModelsToViewsSynced -= HorizontalItemsControlOnViewModelsToViewsSynced;
            }

            base.Dispose(disposing);
        }
    }
}
