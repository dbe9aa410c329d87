/*
 * Full-screen fragment that lists email statement groups as check-box trees and shows a progress
 * bar in place of the list while the view model is loading. Each group view model becomes a
 * CheckBoxTreeGroupView whose DataContext is the item cast to EmailStatementsGroupViewModel.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Core.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.EmailStatements;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.EmailStatements
{
    public class EmailStatementsView : BaseFullScreenFragment<IEmailStatementsViewModel>
    {
        protected override int LayoutId => Resource.Layout.email_statements_view;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The factory is registered with the items control so that the Groups binding creates
            // one tree view per group.
            ItemsControl.SetViewFactory((vm, context) => new CheckBoxTreeGroupView(context) { DataContext = CastExtensions.CastTo<EmailStatementsGroupViewModel>(vm) });
        }

        protected override void CreateBindings(View view, BindingDescriptionSet<BaseFragment<IEmailStatementsViewModel>, IEmailStatementsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

			// IsLoading drives both controls in opposite ways: true hides the scroll view and
			// shows the progress bar, and false does the reverse.
			bindingSet.BindProperty(ItemsControl, v => v.ItemsSource, vm => vm.Groups)
				      .BindInvertedVisibility(ItemsScrollView, vm => vm.IsLoading)
                      .BindVisibility(ProgressBar, vm => vm.IsLoading);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            DescriptionText.Text = MobileStrings.ReceiveStatementsOfYourCopyTradingAccountsViaEmail;
        }

        /// <summary>
        /// Each of these properties looks the view up again on every access.
        /// </summary>
        private VerticalItemsControl ItemsControl => FindViewById<VerticalItemsControl>(Resource.Id.groups_items_control);
        private NestedScrollView ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.scroll_view);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress_bar);
        private TextView DescriptionText => FindViewById<TextView>(Resource.Id.description_text);
    }
}
