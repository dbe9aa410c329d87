/*
 * Hosts the bottom menu as a horizontal items control inside a frame layout. AddSubviews builds
 * the control and gives it a view factory, the binding feeds it the view model's visible items,
 * and the factory turns each item into a BottomMenuAppItemView. RemoveSubviews detaches the same
 * stored control instance, so it relies on AddSubviews having run first.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.BottomMenu;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main.BottomMenu
{
    [Android.Runtime.Register("ctrader.BottomMenuView")]
    public sealed class BottomMenuView : BindableFrameLayout<BottomMenuView, IBottomMenuViewModel>
    {
        public BottomMenuView(Context context) : base(context, null) { }
        public BottomMenuView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        private HorizontalItemsControl BottomItemsControl { get; set; }

        protected override void AddSubviews()
        {
            this.SetSurface1BackgroundColor();

            BottomItemsControl = new HorizontalItemsControl(Context, null);
            BottomItemsControl.SetViewFactory(ViewFactory);

            AddView(BottomItemsControl);
        }

        /// <summary>
        /// Each item gets LinearLayout parameters of width 0 and weight 1, which in a horizontal
        /// linear row split the width evenly, so four visible items get a quarter each. Any view
        /// model that is not a bottom-menu item throws rather than producing a blank cell.
        /// </summary>
        private static View ViewFactory(object viewModel, Context context)
        {
            if(viewModel is IBottomMenuAppItemViewModel vm)
            {
                return new BottomMenuAppItemView(context)
                {
                    DataContext = vm,
                    LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1)
                };
            }

            throw new InvalidOperationException();
        }
        
        protected override void RemoveSubviews()
        {
            RemoveView(BottomItemsControl);
        }

        protected override void CreateBindings(BindingDescriptionSet<BottomMenuView, IBottomMenuViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindProperty(BottomItemsControl, c => c.ItemsSource, vm => vm.VisibleBottomItems);
        }
    }
}
