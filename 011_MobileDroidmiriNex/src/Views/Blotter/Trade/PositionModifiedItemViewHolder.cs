/*
 * Shows a blotter card for a modified trade position in a holder whose detail layout sits in a
 * view stub. Title and time are written directly in the preview update and are also bound. The
 * fixed captions come from localized strings, while the matching value texts, images and action
 * button are bound to the position view model. The environment type alone picks three visuals
 * through converters: the card icon, the account badge background and the main image.
 */
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Blotter.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Blotter.Trade;

public class PositionModifiedItemViewHolder : RecyclerViewHolderWithViewStub<IPositionModifiedItemViewModel>
{
	/// <summary>
	/// Supplies the base class with the id of the view stub this holder uses.
	/// </summary>
	protected override int ViewStubResourceId { get; } = 2131231323;

	public PositionModifiedItemViewHolder(View view, IMvxAndroidBindingContext context)
		: base(view, context)
	{
	}

	/// <summary>
	/// Writes title and time straight onto the views from the given view model, without going
	/// through the binding set.
	/// </summary>
	protected override void OnUpdatePreview(IPositionModifiedItemViewModel viewModel)
	{
		TitleTextView.Text = viewModel.Title;
		TimeTextView.Text = viewModel.TimeViewModel.Value;
	}

	/// <summary>
	/// Only caption labels are set here, and their value counterparts get text from bindings, so
	/// each caption and its value are separate views, for example DirectionTextView and
	/// DirectionValueTextView.
	/// </summary>
	protected override void Localize()
	{
		base.Localize();

		DirectionTextView.Text = MobileStrings.Direction;
		SymbolTextView.Text = MobileStrings.Symbol;
		QuantityTextView.Text = MobileStrings.Quantity;
		TakeProfitTextView.Text = MobileStrings.TakeProfit;
		StopLossTextView.Text = MobileStrings.StopLoss;
		PositionIdTextView.Text = MobileStrings.PositionID;
	}

	protected override void CreateBindings(BindingDescriptionSet<RecyclerViewHolderWithViewStub<IPositionModifiedItemViewModel>, IPositionModifiedItemViewModel> bindingSet)
	{
		base.CreateBindings(bindingSet);

		// PositionId is a long, so LongToStringConverter turns it into text for its view. The
		// action button takes its text, visibility and click handling all from the nested
		// PositionActionViewModel.
		bindingSet
			.BindBackgroundResourceId(IconView, vm => vm.EnvironmentType, EnvironmentTypeToCardTypeImageIdConverter.Instance)

			.BindText(TitleTextView, vm => vm.Title)

			.BindText(TimeTextView, vm => vm.TimeViewModel.Value)

			.BindText(AccountTextView, vm => vm.AccountText)
			.BindBackgroundResourceId(AccountTextView, vm => vm.EnvironmentType, EnvironmentTypeToAccountBackgroundIdConverter.Instance)

			.BindImageResourceFromId(MainImageView, vm => vm.EnvironmentType, EnvironmentTypeToBlotterPositionModifiedImageIdConverter.Instance)
			.BindText(MainMessageTextView, vm => vm.MainMessageText)

			.BindText(DirectionValueTextView, vm => vm.DirectionText)

			.BindText(SymbolValueTextView, vm => vm.SymbolName)

			.BindText(QuantityValueTextView, vm => vm.QuantityValueText)

			.BindText(TakeProfitValueTextView, vm => vm.TakeProfit)

			.BindText(StopLossValueTextView, vm => vm.StopLoss)

			.BindText(PositionIdValueTextView, vm => vm.PositionId, LongToStringConverter.Instance)

			.BindText(ActionButton, vm => vm.PositionActionViewModel.Text)
			.BindVisibility(ActionButton, vm => vm.PositionActionViewModel.IsVisible)
			.BindClickAndEnability(ActionButton, vm => vm.PositionActionViewModel.Command);
	}

	/// <summary>
	/// Every view property runs a new lookup by resource id on each access, so bindings and preview
	/// updates resolve the view at the moment they use it.
	/// </summary>
	private ImageView IconView => FindViewById<ImageView>(2131231320);

	private TextView TitleTextView => FindTextViewById(2131231322);
	private TextView TimeTextView => FindTextViewById(2131231321);
	private TextView AccountTextView => FindTextViewById(2131231319);

	private ImageView MainImageView => FindViewById<ImageView>(2131231328);
	private TextView MainMessageTextView => FindTextViewById(2131231329);

	private TextView DirectionTextView => FindTextViewById(2131231325);
	private TextView DirectionValueTextView => FindTextViewById(2131231326);
	private TextView SymbolTextView => FindTextViewById(2131231337);
	private TextView SymbolValueTextView => FindTextViewById(2131231338);

	private TextView QuantityTextView => FindTextViewById(2131231332);
	private TextView QuantityValueTextView => FindTextViewById(2131231333);

	private TextView TakeProfitTextView => FindTextViewById(2131231339);
	private TextView TakeProfitValueTextView => FindTextViewById(2131231340);

	private TextView StopLossTextView => FindTextViewById(2131231335);
	private TextView StopLossValueTextView => FindTextViewById(2131231336);

	private TextView PositionIdTextView => FindTextViewById(2131231330);
	private TextView PositionIdValueTextView => FindTextViewById(2131231331);

	private Button ActionButton => FindViewById<Button>(2131231324);

	/// <summary>
	/// Shorthand used by the text view properties that fixes the lookup type to TextView.
	/// </summary>
	private TextView FindTextViewById(int id)
	{
		return FindViewById<TextView>(id);
	}
}
