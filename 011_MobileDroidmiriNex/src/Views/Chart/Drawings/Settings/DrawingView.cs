/*
 * Row holder for one drawing in the drawing list. It binds the drawing's title and its delete,
 * lock and expand controls to the drawing's view model.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Chart.Drawings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings
{
    public class DrawingView : BaseRecyclerViewHolder<DrawingViewModel>
    {
        public DrawingView(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView TitleView => FindViewById<TextView>(Resource.Id.TitleView);
        private View ClickableView => FindViewById<View>(Resource.Id.ClickableView);
        private ImageView LockImageView => FindViewById<ImageView>(Resource.Id.LockImageView);
        private ImageView UnlockImageView => FindViewById<ImageView>(Resource.Id.UnlockImageView);
        private ImageView DeleteImageView => FindViewById<ImageView>(Resource.Id.DeleteImageView);
        private ImageView ExpandImageView => FindViewById<ImageView>(Resource.Id.ExpandImageView);

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseRecyclerViewHolder<DrawingViewModel>, DrawingViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(TitleView, vm => vm.Title)
                      .BindClickAndEnability(DeleteImageView, vm => vm.RemoveCommand)
                      .BindClickAndEnability(LockImageView, vm => vm.ToggleLockCommand)
                      .BindInvertedVisibility(LockImageView, vm => vm.IsLocked)
                      .BindClickAndEnability(UnlockImageView, vm => vm.ToggleLockCommand)
                      .BindVisibility(UnlockImageView, vm => vm.IsLocked)
                      .BindClickAndEnability(ClickableView, vm => vm.ToggleIsExpandedCommand)
                      .BindDrawableId(ExpandImageView, vm => vm.IsExpanded, IsExpandedToImageIdConverter.Instance)
                      .BindProperty(ExpandImageView, v => v.Alpha, vm => vm.IsExpanded, IsExpandedToOpacityConverter.Instance);
        }
    }
}
