/*
 * A full-screen chat screen bound to IChatAppViewModel. After the layout is created, the message
 * list is set to reverse layout and the draft container gets its surface colour. CreateBindings
 * then installs the broker/trader row selector, binds the message list, the draft input, the send
 * and attach buttons, the loading indicator and the empty-list intro, and finally binds the
 * pending-attachment panel. Localize sets the draft hint and the intro text from localized
 * strings.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Core.Binding.BindingContext;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Google.Android.Material.TextField;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.CoreBinding.Binding;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp;

public sealed class ChatAppView : BaseFullScreenFragment<IChatAppViewModel>
{
	private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ChatAppView));

	protected override int LayoutId => Resource.Layout.ChatAppView;

	/// <summary>
	/// A write-only binding target: the getter always returns null, and each time the Messages
	/// binding pushes a collection the setter logs its count (empty when the value is null).
	/// </summary>
	public UIThreadCollection<IChatMessageViewModel> MessagesForLogging
	{
		get => null;
		set => _logger.Info($"MessagesForLogging: {value?.Count}");
	}

	protected override void OnLayoutCreated()
	{
		base.OnLayoutCreated();

		// The cast requires the list's layout manager to be a LinearLayoutManager, otherwise it
		// throws. With reverse layout, item 0 sits at the bottom and the list grows upward.
		var linearLayoutManager = (LinearLayoutManager)ChatMessagesListView.GetLayoutManager();
		linearLayoutManager.ReverseLayout = true;

		NewChatMessageContainerView?.SetSurface1BackgroundColor();
	}

	protected override void CreateBindings(Android.Views.View view, BindingDescriptionSet<BaseFragment<IChatAppViewModel>, IChatAppViewModel> bindingSet)
	{
		base.CreateBindings(view, bindingSet);
		
		// The selector is installed before ItemsSource is bound, so rows are typed as broker or
		// trader when they are built. A message of any other type makes the selector throw.
		ChatMessagesListView.SetItemTemplateSelector(new LiveChatMessageTemplateSelector());

		// LastBoundItemPosition flows back into LastShownItemIndex (one way to source). The draft
		// field is disabled while IsSendingMessage is true. The send and attach buttons take
		// opposite visibility from IsAttachFileVisible, so one shows while the other is hidden.
		// The intro text is visible only when Messages.Count is zero.
		bindingSet
			.BindItemsSource(ChatMessagesListView, vm => vm.Messages)
			.BindIndexToScroll(ChatMessagesListView, vm => vm.IndexToScroll)
			.BindInvertedVisibility(ChatMessagesListView, vm => vm.LoadingStatusViewModel.IsLoading)
			.BindProperty(ChatMessagesListView, v => v.LastBoundItemPosition,
				vm => vm.LastShownItemIndex, bindMode: Core.Binding.Bindings.BindingMode.OneWayToSource)

			.BindTextInputEditText(DraftMessageTextInputEditText, vm => vm.DraftMessage)
			.BindProperty(DraftMessageTextInputEditText, v => v.Enabled, vm => vm.IsSendingMessage,
				InvertedBooleanConverter.Instance, bindMode: Core.Binding.Bindings.BindingMode.OneWay)
			.BindActionCommand(DraftMessageTextInputEditText, vm => vm.SendMessageCommand)
			
			.BindInvertedVisibility(SendMessageButton, vm => vm.IsAttachFileVisible)
			.BindClickAndEnability(SendMessageButton, vm => vm.SendMessageCommand)
			.BindVisibility(AttachFileButton, vm => vm.IsAttachFileVisible)
			.BindClickAndEnability(AttachFileButton, vm => vm.ShowAttachmentSourcePickerCommand)

			.BindVisibility(ProgressBar, vm => vm.LoadingStatusViewModel.IsLoading)

			.BindVisibility(
				MessagesEmptyIntroductionTextView, 
				vm => vm.Messages.Count, 
				ZeroToVisibleOtherwiseToGoneConverter.Instance)
			.BindProperty(this, v => v.MessagesForLogging, vm => vm.Messages);
		
		// The attachment panel is visible only when AttachmentViewModel is not null. The name and
		// info bindings read through that same view model.
		bindingSet
			.BindVisibility(
				AttachmentContainer, 
				vm => vm.AttachmentViewModel,
				NullToGoneNotNullToVisibleConverter.Instance)
			.BindText(AttachmentNameTextView, vm => vm.AttachmentViewModel.Name)
			.BindText(AttachmentInfoTextView, vm => vm.AttachmentViewModel.Info)
			.BindClickAndEnability(DiscardAttachmentButton, vm => vm.DiscardAttachmentCommand);

	}

	protected override void Localize(Android.Views.View view)
	{
		base.Localize(view);
		((TextView)DraftMessageTextInputEditText).Hint = MobileStrings.TypeYourMessage;
        MessagesEmptyIntroductionTextView.Text = MobileStrings.LiveChatIntroductionText;
	}

	/// <summary>
	/// Each of these properties runs a fresh FindViewById on every access; nothing is cached.
	/// </summary>
	private DecoratedRecyclerView ChatMessagesListView => FindViewById<DecoratedRecyclerView>(Resource.Id.liveChatMessagesRecyclerView);
	private ImageView SendMessageButton => FindViewById<ImageView>(Resource.Id.sendMessageButton);
	/// <summary>
	/// Unlike the other lookups, this one goes through the fragment's View with a null-conditional,
	/// so it yields null when the fragment has no view.
	/// </summary>
	private TextInputEditText DraftMessageTextInputEditText => View?.FindViewById<TextInputEditText>(Resource.Id.draftMessageLabel);
	private View ProgressBar => FindViewById<View>(Resource.Id.progressBar);
	private TextView MessagesEmptyIntroductionTextView => FindViewById<TextView>(Resource.Id.messagesEmptyIntroduction);
	private TextView AttachmentNameTextView => FindViewById<TextView>(Resource.Id.attachment_name_text_view);
	private TextView AttachmentInfoTextView => FindViewById<TextView>(Resource.Id.attachment_info_text_view);
	private ImageView AttachFileButton => FindViewById<ImageView>(Resource.Id.attach_file_button);
	private ConstraintLayout AttachmentContainer => FindViewById<ConstraintLayout>(Resource.Id.attachment_container);
	private ImageButton DiscardAttachmentButton => FindViewById<ImageButton>(Resource.Id.discard_attachment_button);
	private View NewChatMessageContainerView => FindViewById<View>(Resource.Id.chat_message_container_view);
}
