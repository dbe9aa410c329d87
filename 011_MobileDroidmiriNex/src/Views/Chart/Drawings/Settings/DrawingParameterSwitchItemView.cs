/*
 * Row holder for a boolean drawing setting. The setting's Name fills the title text, and its Value
 * is bound two-way to a Material switch, so flipping the switch writes the new value back and a
 * changed value moves the switch.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Google.Android.Material.SwitchMaterial;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingParameterSwitchItemView : BaseRecyclerViewHolder<SwitchBooleanParameterViewModel>
    {
        public DrawingParameterSwitchItemView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<SwitchBooleanParameterViewModel>, SwitchBooleanParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleView, vm => vm.Name)
                .BindChecked(Switch, vm => vm.Value, Core.Binding.Bindings.BindingMode.TwoWay);
        }

        /// <summary>
        /// Both view properties call FindViewById on every read rather than keeping a reference.
        /// </summary>
        private SwitchMaterial Switch => FindViewById<SwitchMaterial>(Resource.Id.Switch);

        private TextView TitleView => FindViewById<TextView>(Resource.Id.TitleView);
    }
}
