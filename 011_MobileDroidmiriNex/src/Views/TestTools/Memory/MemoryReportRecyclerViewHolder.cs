/*
 * Binds one memory report row to a recycled list item: the title and two values as text, plus the
 * text color of the second value taken from the row's optional Argb.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.Droid.miriNex.Views.TestTools.Memory
{
    public class MemoryReportRecyclerViewHolder : BaseRecyclerViewHolder<MemoryReportRowViewModel>
    {
        private TextView TitleTextView => this.FindViewById<TextView>(Resource.Id.TitleTextView);
        private TextView Value1TextView => this.FindViewById<TextView>(Resource.Id.Value1TextView);
        private TextView Value2TextView => this.FindViewById<TextView>(Resource.Id.Value2TextView);

        public MemoryReportRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<MemoryReportRowViewModel>, MemoryReportRowViewModel> bindingSet)
        {
            bindingSet.BindText(TitleTextView, vm => vm.Title);
            bindingSet.BindText(Value1TextView, vm => vm.Value1);
            bindingSet.BindText(Value2TextView, vm => vm.Value2);
            // The color is a separate one-way binding on Value2TextView that calls
            // SetColorIfNotNull with each Argb value.
            bindingSet.BindOneWay(Value2TextView, SetColorIfNotNull, vm => vm.Argb);
        }

        private static void SetColorIfNotNull(TextView view, Core.Framework.Extension.System.Argb? argb)
        {
            // A null Argb resets the color to the theme's colorOnSurface, so a recycled holder
            // never keeps the color of a row it showed before.
            view.SetTextColor(argb != null ? argb.Value.ToAndroidColor() : view.GetMaterialColor(Resource.Attribute.colorOnSurface));
        }
    }
}
