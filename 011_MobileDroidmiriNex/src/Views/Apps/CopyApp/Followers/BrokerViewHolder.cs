/*
 * Binds one broker row of a recycler list to an IBrokerViewModel. The broker name and the plant
 * status title are shown as text, and a separate click area is wired to the info tooltip command.
 */
using Android.Views;
using Android.Widget;

using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.Grouping;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
	public class BrokerViewHolder : BaseRecyclerViewHolder<IBrokerViewModel>
    {
	    public BrokerViewHolder (View itemView, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext context) : base (itemView, context) { }
        
	    /// <summary>
	    /// Each read of these properties calls FindViewById again; the result is not stored in a
	    /// field.
	    /// </summary>
	    private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.broker_name_text_view);
	    private TextView PlantStatusTitleTextView => FindViewById<TextView>(Resource.Id.plant_status_title_text_view);
	    private View ClickAreaView => FindViewById<View>(Resource.Id.click_area_view);


        protected override void CreateBindings(View view,
            Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IBrokerViewModel>, IBrokerViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The three bindings chain on the set returned by each call. They are added after the
            // bindings registered by base.CreateBindings.
            bindingSet.BindClickAndEnability(ClickAreaView, vm => vm.InfoTooltipCommand)
                         .BindText(BrokerNameTextView, vm => vm.Name)
                         .BindText(PlantStatusTitleTextView, vm => vm.PlantStatusTitle);
        }
    }
}
