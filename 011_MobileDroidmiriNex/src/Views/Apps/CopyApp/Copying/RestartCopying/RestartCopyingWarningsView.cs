/*
 * Custom Android view that lists restart-copying warnings from an IRestartCopyingWarningsViewModel
 * in a DecoratedRecyclerView. Each row is built by StartCopyingWarningsRecyclerViewHolder, the
 * holder from the start-copying screens. The Register attribute gives it a Java name, so layout
 * XML can inflate it. RestartCopyingView then sets its data context.
 */
#nullable disable
using System.Collections;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding;
using BindingContext = Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.StartCopying;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.RestartCopying {
  [Register("mirinex.RestartCopyingWarningsView")]
  public class RestartCopyingWarningsView : BindableView<RestartCopyingWarningsView, IRestartCopyingWarningsViewModel> {
    /// <summary>
    /// Code-only constructor; it passes a null attribute set to the base view.
    /// </summary>
    public RestartCopyingWarningsView(Context context) : base(context, (IAttributeSet) null) {
    }

    /// <summary>
    /// Called when the view is inflated from layout XML with attributes.
    /// </summary>
    public RestartCopyingWarningsView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) {
    }

    protected override int LayoutId => 2131427536;

    private DecoratedRecyclerView DecoratedRecyclerView => this.FindViewById<DecoratedRecyclerView>(2131233582);

    protected override void CreateBindings(BindingContext.BindingDescriptionSet<RestartCopyingWarningsView, IRestartCopyingWarningsViewModel> bindingSet) {
      base.CreateBindings(bindingSet);
      // The row holder creator is set before the ItemsSource binding is declared, so every row is
      // created by StartCopyingWarningsRecyclerViewHolder.
      this.DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new StartCopyingWarningsRecyclerViewHolder(itemView, context));
      bindingSet.BindProperty<RestartCopyingWarningsView, IRestartCopyingWarningsViewModel, DecoratedRecyclerView, IEnumerable>(this.DecoratedRecyclerView, v => v.ItemsSource, vm => vm.WarningViewModels, BindingMode.Default);
    }
  }
}
