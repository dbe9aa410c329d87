/*
 * A selectable period tab item that shows a title from an IRoiPeriodViewModel, mirrors the model's
 * selection flag and sends taps to the model's select command. Both constructors read two alpha
 * levels from dimension resources once, before any binding can set the selection. Each assignment
 * to IsSelected, from the binding or from code, swaps the title's text appearance and alpha and
 * then asks the view to re-measure and redraw.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Resources;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview;
using Core.Binding;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp
{
    public class CopyHorizontalStatisticPeriodItemsView : BindableView<CopyHorizontalStatisticPeriodItemsView, IRoiPeriodViewModel>
    {
        public CopyHorizontalStatisticPeriodItemsView(Context context) : base(context, null)
        {
            ReadTransparencyFromResources(context);
        }

        public CopyHorizontalStatisticPeriodItemsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
            ReadTransparencyFromResources(context);
        }

        protected override int LayoutId => Resource.Layout.CopyHorizontalStatisticPeriodItemsView;

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);

        private bool _isSelected;

        /// <summary>
        /// The setter restyles on every assignment, even when the value has not changed.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnIsSelectedChanged();
            }
        }

        /// <summary>
        /// These alpha levels are filled by ReadTransparencyFromResources; if the context has no
        /// Resources they keep the float default of 0.
        /// </summary>
        private float _nonTransparent;
        private float _twoThirdsTransparent;

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CopyHorizontalStatisticPeriodItemsView, IRoiPeriodViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindText(TitleTextView, model => model.Title)
                .BindProperty(this, nameof(IsSelected), model => model.IsSelected)
                .BindClickAndEnability(this, model => model.SelectCommand);
        }

        /// <summary>
        /// One TypedValue is reused for both lookups, and each Float is copied into a field before
        /// the next GetValue overwrites it; passing false leaves resource references unresolved.
        /// </summary>
        private void ReadTransparencyFromResources(Context context)
        {
            if (context.Resources is null)
                return;

            using TypedValue typedValue = new TypedValue();
            context.Resources.GetValue(Resource.Dimension.NonTransparent, typedValue, false);
            _nonTransparent = typedValue.Float;

            context.Resources.GetValue(Resource.Dimension.TwoThirdsTransparent, typedValue, false);
            _twoThirdsTransparent = typedValue.Float;
        }

        private void OnIsSelectedChanged()
        {
            // TitleTextView is looked up by id on each access, so a binding that sets IsSelected
            // before the layout exists finds no view and the styling is skipped.
            if (TitleTextView is null || Context is null)
                return;

            TitleTextView.SetTextAppearanceCompat(Context, IsSelected ? Resource.Style.TextAppearance_Regular_Small_Blue : Resource.Style.TextAppearance_Regular_Medium_TextPrimary);
            TitleTextView.Alpha = IsSelected ? _nonTransparent : _twoThirdsTransparent;

            // RequestLayout is needed because the two styles use different text sizes (Small or
            // Medium), which can change the view's measured size; Invalidate redraws the new
            // alpha.
            RequestLayout();
            Invalidate();
        }
    }
}
