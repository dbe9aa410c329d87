/*
 * Binds one warning row for recycler lists; RestartCopyingErrorsView also uses it for error rows.
 * The message text and its colour come from IWarningViewModel, with the colour chosen by a
 * converter from the whole item. The info icon shows only when HasTooltip is true and runs
 * ShowTooltipCommand on click.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying
{
    public class StartCopyingWarningsRecyclerViewHolder : BaseRecyclerViewHolder<IWarningViewModel>
    {
        public StartCopyingWarningsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        protected TextView WarningText => FindViewById<TextView>(Resource.Id.WarningText);
        protected ImageView InfoButton => FindViewById<ImageView>(Resource.Id.InfoButton);

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IWarningViewModel>, IWarningViewModel> bindingSet)
        {
            bindingSet.BindText(WarningText, vm => vm.Message)
                .BindTextColorResourceId(WarningText, vm => vm, WarningViewModelErrorStateToTextColorIdConverter.Instance)
                .BindVisibility(InfoButton, vm => vm.HasTooltip)
                .BindClickAndEnability(InfoButton, vm => vm.ShowTooltipCommand);
        }
    }
}
