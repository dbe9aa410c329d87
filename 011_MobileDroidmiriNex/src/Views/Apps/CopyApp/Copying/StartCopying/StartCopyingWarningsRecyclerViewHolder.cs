/*
 * Binds one warning row in a recycler list: the message text, a color chosen from the item's
 * IsError flag, and an info button. The info button is shown only when HasTooltip is true and runs
 * ShowTooltipCommand.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Warnings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StartCopying
{
    public class StartCopyingWarningsRecyclerViewHolder : BaseRecyclerViewHolder<IWarningViewModel>
    {
        public StartCopyingWarningsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseRecyclerViewHolder<IWarningViewModel>, IWarningViewModel> bindingSet)
        {
            // The color binding takes the whole item as its value and reads IsError from it. True
            // resolves the c_brushGlobalNegative theme color, and false resolves
            // c_brushGlobalPrimary.
            bindingSet.BindText(WarningText, vm => vm.Message)
            	.BindOneWay(WarningText, (v, value) =>
            	{
            	v.SetTextColor(v.GetMaterialColor(value.IsError ? Resource.Attribute.c_brushGlobalNegative : Resource.Attribute.c_brushGlobalPrimary));
            	}, vm => vm)
            	.BindVisibility(InfoButton, vm => vm.HasTooltip)
	            .BindClickAndEnability(InfoButton, vm => vm.ShowTooltipCommand);
        }

        /// <summary>
        /// Declared after their use in CreateBindings; both properties look the view up again on
        /// every access.
        /// </summary>
        private TextView WarningText => FindViewById<TextView>(Resource.Id.warningText);
        private ImageView InfoButton => FindViewById<ImageView>(Resource.Id.infoButton);
    }
}
