/*
 * A test tool screen that lists memory report items in a recycler view. Its copy, share and
 * view-models-only buttons each run a command on MemoryReportViewModel, which does the actual
 * work.
 */
using System.Linq.Expressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.FloatingActionButton;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.Infrastructure;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.TestTools.Memory;

namespace Mobile.Droid.miriNex.Views.TestTools.Memory
{
    public class MemoryReportView : BaseFullScreenFragment<MemoryReportViewModel>
    {
        protected override int LayoutId => Resource.Layout.TestToolsMemoryReportView;

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<MemoryReportViewModel>, MemoryReportViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder creator is set before the items source is bound, so rows made for the
            // bound items use MemoryReportRecyclerViewHolder.
            ListView.SetViewHolderCreator((itemView, context) => new MemoryReportRecyclerViewHolder(itemView, context));
            bindingSet.BindItemsSource(ListView, vm => vm.Items);
            // The buttons only forward taps and enabled state; copying, sharing and toggling the
            // view-model filter happen in the commands.
            bindingSet.BindClickAndEnability(CopyButton, vm => vm.CopyCommand);
            bindingSet.BindClickAndEnability(ShareButton, vm => vm.ShareCommand);
            bindingSet.BindClickAndEnability(ViewModelsOnlyButton, vm => vm.ToggleShowViewModelsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // Only the two text buttons get captions, because Copy is a floating action button.
            ShareButton.Text = MobileStrings.Share;
            ViewModelsOnlyButton.Text = "ViewModels only";
        }

        /// <summary>
        /// Each ref calls FindViewById on every access, so it is only valid after the layout has
        /// been inflated.
        /// </summary>
        private DecoratedRecyclerView ListView => FindViewById<DecoratedRecyclerView>(Resource.Id.listView);
        private AppCompatButton ShareButton => FindViewById<AppCompatButton>(Resource.Id.shareButton);
        private AppCompatButton ViewModelsOnlyButton => FindViewById<AppCompatButton>(Resource.Id.viewModelsOnlyButton);
        private FloatingActionButton CopyButton => FindViewById<FloatingActionButton>(Resource.Id.copyButton);
    }
}
