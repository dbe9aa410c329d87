/*
 * Displays a single status text for the symbol overview: a bindable view that inflates its own
 * layout and binds its text view to the Message of whatever ISymbolStatusMessageViewModel it is
 * given as data context.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview;

/// <summary>
/// The Register name lets Android layouts and the Java side refer to this type by that name.
/// </summary>
[Register("mirinex.SymbolStatusMessageView")]
public class SymbolStatusMessageView : BindableView<SymbolStatusMessageView, ISymbolStatusMessageViewModel>
{
	protected override int LayoutId => 2131427978;

	private TextView StatusMessageTextView => FindViewById<TextView>(2131233861);

	public SymbolStatusMessageView(Context context)
		: base(context, null)
	{
	}

	/// <summary>
	/// This two-argument constructor is the one Android uses when inflating the view from XML with
	/// attributes.
	/// </summary>
	public SymbolStatusMessageView(Context context, IAttributeSet attributeSet)
		: base(context, attributeSet)
	{
	}

	protected override void CreateBindings(BindingDescriptionSet<SymbolStatusMessageView, ISymbolStatusMessageViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);
		// The shown text follows the view model's Message.
		bindingSet.BindText(this.StatusMessageTextView, (ISymbolStatusMessageViewModel vm) => vm.Message);
	}
}
