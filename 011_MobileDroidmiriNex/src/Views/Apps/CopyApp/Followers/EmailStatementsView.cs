/*
 * Full-screen page listing email statement groups as check box trees, with a description text and
 * a progress bar used while loading. OnLayoutCreated gives the vertical items control a factory
 * that builds a CheckBoxTreeGroupView for each group view model. CreateBindings then feeds the
 * Groups collection to that control, and it switches the scroll view and progress bar on
 * IsLoading. Localize fills the description from MobileStrings rather than through a binding.
 */
using Android.Views;
using AndroidX.Core.Widget;
using Android.Content;
using Android.Widget;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Efficiency.SmartPolling;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Main;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Settings;
using Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers
{
	public class EmailStatementsView : BaseFullScreenFragment<IEmailStatementsViewModel>
    {
	    protected override int LayoutId => Resource.Layout.CopyAppEmailStatementsLayout;
        
	    private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.items_control);
        private NestedScrollView ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.items_scroll_view);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress_bar);
        private TextView DescriptionText => FindViewById<TextView>(Resource.Id.description_text);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The factory expects each item in Groups to be an EmailStatementsGroupViewModel,
            // which becomes the new group view's DataContext.
            ItemsControl.SetViewFactory((vm, context)  => 
                new CheckBoxTreeGroupView(context) {DataContext = vm.CastTo<EmailStatementsGroupViewModel>()});
        }
        
        protected override void CreateBindings(View view, Core.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IEmailStatementsViewModel>, IEmailStatementsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            bindingSet.BindProperty(ItemsControl, v => v.ItemsSource, vm => vm.Groups);
            // The whole scroll view is hidden while loading, not only the items control inside it,
            // so the entire list area gives way to the progress bar.
            bindingSet.BindInvertedVisibility(ItemsScrollView, vm => vm.IsLoading);
            bindingSet.BindVisibility(ProgressBar, vm => vm.IsLoading);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The description is assigned once from the localized string table and is not bound,
            // so it does not follow later view model changes.
            DescriptionText.Text = MobileStrings.ReceiveStatementsOfYourCopyTradingAccountsViaEmail;
        }
    }
}
