/*
 * Recycler item holder for a header row in the drawing parameter list: after the base class sets
 * up its bindings, it shows the view model's Name in the title text view. The row takes no input.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingParameterHeaderItemView : BaseRecyclerViewHolder<IHeaderDrawingParameterViewModel>
    {
        public DrawingParameterHeaderItemView(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// Looks the view up on every access instead of caching it.
        /// </summary>
        private TextView TitleView => FindViewById<TextView>(Resource.Id.title);

        [Register("DoNotMoveRegion")]
        public bool DoNotMoveRegion => true;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IHeaderDrawingParameterViewModel>, IHeaderDrawingParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleView, vm => vm.Name);
        }
    }
}
