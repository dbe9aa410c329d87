/*
 * Displays one tab header bound to a tab view model: a title, plus a badge when the view model
 * also provides badge text. Its owner toggles IsActive, which marks the labels as selected so
 * state-dependent resources can restyle them. Styling is applied again each time styles are
 * applied.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.Droid.miriNex.Views.Controls.ViewPager.TabsLine
{
    public sealed class TabItemView : BindableConstraintView<TabItemView, ITabViewModel>
    {
        private bool _isActive;

        public TabItemView(Context context, IAttributeSet? attributeSet = null)
            : base(context, attributeSet)
        {
            // Padding is 10dp left and right and 8dp top and bottom, converted to pixels for the
            // current screen density.
            SetPadding(10.DpToPx(), 8.DpToPx(), 10.DpToPx(), 8.DpToPx());
            
            this.AddRippleEffect();
        }

        public bool IsActive
        {
            get => _isActive;
            set
            {
                // Setting the same value again does nothing, so the labels are restyled only when
                // the state really changes.
                if (_isActive == value)
                    return;
                
                _isActive = value;

                RefreshState();
            }
        }

        /// <summary>
        /// Evaluated on every read, so the badge handling follows the current DataContext rather
        /// than the one present at construction.
        /// </summary>
        private bool IsCountControl => DataContext is ITitleAndBadgeProvider;

        protected override int LayoutId => Resource.Layout.ViewControl_TabItemView;

        private TextView? TabTitleLabel => FindViewById<TextView>(Resource.Id.TabTitleLabel);

        private TextView? BadgeLabel => FindViewById<TextView>(Resource.Id.BadgeLabel);

        /// <summary>
        /// Only the Selected flag of each label changes. Colours and backgrounds come from whatever
        /// reacts to that view state.
        /// </summary>
        private void RefreshState()
        {
            if (IsActive)
                SetActiveStyle();
            else
                SetInactiveStyle();
        }

        private void SetInactiveStyle()
        {
            if (TabTitleLabel != null)
                TabTitleLabel.Selected = false;

            // The badge is touched only for view models that provide a badge, and only once its
            // view has been found.
            if (IsCountControl && BadgeLabel != null)
                BadgeLabel.Selected = false;
        }

        private void SetActiveStyle()
        {
            if (TabTitleLabel != null)
                TabTitleLabel.Selected = true;

            if (IsCountControl && BadgeLabel != null)
                BadgeLabel.Selected = true;
        }

        protected override void CreateBindings(BindingDescriptionSet<TabItemView, ITabViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(TabTitleLabel, vm => vm.Title);

            // The badge bindings exist only if the data context provides a badge when the bindings
            // are created. Its visibility follows whether BadgeText is null, through the
            // converter.
            if (IsCountControl)
            {
                bindingSet.BindText(BadgeLabel, vm => ((ITitleAndBadgeProvider)vm).BadgeText);
                bindingSet.BindVisibility<TabItemView, ITabViewModel, object, TextView>(BadgeLabel, vm => ((ITitleAndBadgeProvider)vm).BadgeText, NullToGoneNotNullToVisibleConverter.Instance);
            }
        }

        protected override void ApplyStyles()
        {
            base.ApplyStyles();

            // Re-applies the current IsActive state, so a style pass does not undo the selected
            // look.
            RefreshState();
        }
    }
}
