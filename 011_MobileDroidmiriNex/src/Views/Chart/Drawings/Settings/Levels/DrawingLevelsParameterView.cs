/*
 * Recycler view holder for a single row in the drawing levels settings. Clicks on the row's click
 * area run the view model's ClickCommand. The title shows the localized ChangeLevels text.
 */
using Android.Widget;
using Android.Util;
using Android.Views;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Chart.Drawings.Settings.Levels
{
    public class DrawingLevelsParameterView : BaseRecyclerViewHolder<IDrawingLevelsParameterViewModel>
    {
        public DrawingLevelsParameterView(Android.Views.View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseRecyclerViewHolder<IDrawingLevelsParameterViewModel>, IDrawingLevelsParameterViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The command is bound to the separate click area, not to the title text view.
            bindingSet.BindClick(this.ClickArea, vm => vm.ClickCommand);
        }

        private TextView Title => this.FindViewById<TextView>(Resource.Id.drawingLevelsParameter_title_textView);
        private View ClickArea => this.FindViewById<View>(Resource.Id.drawingLevelsParameter_clickArea);

        protected override void Localize(Android.Views.View view)
        {
            base.Localize(view);
            // The title is fixed localized text rather than a bound value, so it is set here
            // instead of in CreateBindings.
            Title.Text = MobileStrings.ChangeLevels;
        }
    }
}
