using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Time;

namespace Common.Domain.Chat
{
    /// <summary>
    /// The chat with the build's broker over the hub connection: the last page of the history, the page
    /// before a message (ToMessageId), the messages after the newest one loaded (FromMessageId), and the
    /// messages the hub pushes (the trader's own and the broker's). Ready while the hub session is signed in.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(IChatMessageLoader))]
    public class ChatMessageLoader : ReadyStatusProviderBase, IChatMessageLoader
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IMainThreadDispatcher _mainThread;
        private readonly string _brokerName;
        private long _newestId;
        private bool _isLoadingMore;

        public ChatMessageLoader(ICIdCommunicator communicator, ICIdMainConnectionStatusProvider cId, IBuildConfiguration buildConfiguration,
            IMainThreadDispatcher mainThread)
        {
            _communicator = communicator;
            _mainThread = mainThread;
            _brokerName = buildConfiguration.OriginalBrokerName;
            InitializeIsReadyWithoutTriggeringEvents(cId.IsReady);
            cId.IsReadyChanged += () =>
            {
                if (!cId.IsReady)
                    _newestId = 0;
                IsReady = cId.IsReady;
            };
            communicator.RegisterCallback<ProtoCIDNewMessageEvent>((e, _) => AddedOrUpdated.Raise(Remember(ToChatMessage(e.Message))));
        }

        public bool IsLoadingMore => _isLoadingMore;

        public event Action<IChatMessage> AddedOrUpdated;

        public Task<IChatMessage[]> LoadLastMessages(IPublicCancellationToken cancellationToken) =>
            Load(new ProtoCIDGetMessageHistoryReq { LastMessages = true, BrokerName = _brokerName }, cancellationToken);

        public async Task<IChatMessage[]> LoadMore(long oldestId, IPublicCancellationToken cancellationToken)
        {
            _isLoadingMore = true;
            try
            {
                return await Load(new ProtoCIDGetMessageHistoryReq { ToMessageId = oldestId, BrokerName = _brokerName }, cancellationToken);
            }
            finally
            {
                _isLoadingMore = false;
            }
        }

        public Task<IChatMessage[]> LoadNewOnly(IPublicCancellationToken cancellationToken) =>
            Load(new ProtoCIDGetMessageHistoryReq { FromMessageId = _newestId, BrokerName = _brokerName }, cancellationToken);

        /// <summary>The messages of the history reply, oldest first; null when the request failed. The chat's view asks from
        /// the UI thread; the hub's requests go from the main thread.</summary>
        private Task<IChatMessage[]> Load(ProtoCIDGetMessageHistoryReq request, IPublicCancellationToken cancellationToken) =>
            _mainThread.ExecuteAsync(() => Request(request, cancellationToken));

        private async Task<IChatMessage[]> Request(ProtoCIDGetMessageHistoryReq request, IPublicCancellationToken cancellationToken)
        {
            var result = await _communicator.SendRequestAsTask<ProtoCIDGetMessageHistoryRes>(request, cancellationToken);
            if (!result.Succeed)
                return null;
            return result.Response.Message.OrderBy(m => m.MessageId).Select(m => Remember(ToChatMessage(m))).ToArray();
        }

        private IChatMessage Remember(IChatMessage message)
        {
            _newestId = Math.Max(_newestId, message.Id);
            return message;
        }

        /// <summary>A message a manager wrote is the broker's; the file fields make its attachment.</summary>
        public static IChatMessage ToChatMessage(ProtoCIDMessage message) =>
            new ChatMessage(message.MessageId, message.Text ?? string.Empty,
                message.ShouldSerializeFileId() ? new ChatMessageAttachment(message.FileId, message.FileName, message.FileSize) : null,
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(message.CreateTimestamp),
                message.ShouldSerializeManagerId() ? ChatMessageSender.Broker : ChatMessageSender.Trader);
    }
}
