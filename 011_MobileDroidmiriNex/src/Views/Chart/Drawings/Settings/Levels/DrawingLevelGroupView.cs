/*
 * Recycler view holder for a group header row in the drawing levels list. After the base bindings,
 * it binds the header text view to the view model's Header. LevelsTemplateSelector creates this
 * holder for IDrawingLevelGroupViewModel items.
 */
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public class DrawingLevelGroupView : BaseRecyclerViewHolder<IDrawingLevelGroupViewModel>
    {
        public DrawingLevelGroupView(Android.Views.View itemView, Mobile.Droid.miriNex.CoreBinding.Binding.IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<IDrawingLevelGroupViewModel>, IDrawingLevelGroupViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(this.HeaderTextView, vm => vm.Header);
        }

        /// <summary>
        /// The text view is looked up again on each access rather than cached.
        /// </summary>
        private TextView HeaderTextView => this.FindViewById<TextView>(Resource.Id.drawingLevelGroup_header_textView);

        public bool DoNotMoveRegion { get; }
    }
}
