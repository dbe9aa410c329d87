/*
 * Renders one broker row in the copying list and binds it to an IBrokerViewModel. CreateBindings
 * binds the row's click area to the tooltip command and the two text views to the broker name and
 * plant status title. OnAttachedToWindow then sets the root view's surface background each time
 * the row is attached.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying
{
    public class BrokerViewHolder : BaseRecyclerViewHolder<IBrokerViewModel>
    {
        public BrokerViewHolder(View itemView, CoreBinding.Binding.IMvxAndroidBindingContext context) : base(
            itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IBrokerViewModel>, IBrokerViewModel> bindingSet)
        {
            // The base bindings are kept, and this row's bindings are chained onto the same set.
            base.CreateBindings(view, bindingSet);
            bindingSet
                .BindClickAndEnability(ClickAreaView, vm=>vm.InfoTooltipCommand)
                .BindText(BrokerNameTextView, vm => vm.Name)
                .BindText(PlantStatusTitleTextView, vm => vm.PlantStatusTitle);
        }
        
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            
            // The root view is looked up again here; if the layout has no view with this id, the
            // null-conditional call skips the background step and does not throw.
            var rootView = RootView;
            rootView?.SetSurface1BackgroundColor();
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access, so the views are found
        /// again rather than cached.
        /// </summary>
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.brokerNameTextView);
        private TextView PlantStatusTitleTextView => FindViewById<TextView>(Resource.Id.plantStatusTitleTextView);
        private View ClickAreaView => FindViewById<View>(Resource.Id.clickAreaView);
        private View RootView => FindViewById<View>(Resource.Id.rootView);
    }
}
