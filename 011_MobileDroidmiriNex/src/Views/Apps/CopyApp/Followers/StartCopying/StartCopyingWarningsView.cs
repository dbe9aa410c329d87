/*
 * Two list views show start-copying messages: one binds warning view models and the other binds
 * error view models. They share one layout and one row holder type, and differ only in which
 * collection feeds the recycler view.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;

/// <summary>
/// The Register name is the Java-side class name, so layout XML can refer to this view by that
/// name.
/// </summary>
[Register("mirinex.StartCopyingWarningsView")]
public class StartCopyingWarningsView : BindableView<StartCopyingWarningsView, IStartCopyingWarningsViewModel>
{
    /// <summary>
    /// The context-only constructor chains with null attributes, which is the form used when the
    /// view is created in code rather than inflated.
    /// </summary>
    public StartCopyingWarningsView(Context context) :
        this(context, null)
    { }

    public StartCopyingWarningsView(Context context, IAttributeSet attributeSet) :
        base(context, attributeSet)
    { }

    protected override int LayoutId => Resource.Layout.start_copying_warnings_view;

    private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.decoratedRecyclerView);

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<StartCopyingWarningsView, IStartCopyingWarningsViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);
        // The row factory is set before ItemsSource is bound, so a creator is already in place
        // when items arrive through the binding.
        DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new StartCopyingWarningsRecyclerViewHolder(itemView, context));
        bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.WarningViewModels);
    }
}

/// <summary>
/// Mirrors the warnings view but binds ErrorViewModels. Errors are drawn with the same holder and
/// layout as warnings.
/// </summary>
[Register("mirinex.StartCopyingErrorsView")]
public class StartCopyingErrorsView : BindableView<StartCopyingErrorsView, IStartCopyingErrorsViewModel>
{
    public StartCopyingErrorsView(Context context) :
        this(context, null)
    { }

    public StartCopyingErrorsView(Context context, IAttributeSet attributeSet) :
        base(context, attributeSet)
    { }

    protected override int LayoutId => Resource.Layout.start_copying_warnings_view;

    private DecoratedRecyclerView DecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.decoratedRecyclerView);

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<StartCopyingErrorsView, IStartCopyingErrorsViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);
        // This reuses the warnings holder, so each error item must offer whatever that holder
        // binds to.
        DecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new StartCopyingWarningsRecyclerViewHolder(itemView, context));
        bindingSet.BindProperty(DecoratedRecyclerView, v => v.ItemsSource, vm => vm.ErrorViewModels);
    }
}
