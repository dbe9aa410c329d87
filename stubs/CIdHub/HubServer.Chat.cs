// Stand-in for the identity hub's chat with the broker (part of the hub stand-in, see HubServer.cs): each user's messages
// and files kept in memory. A user sends to the broker (ProtoCIDSendMessageToBrokerReq, with a file uploaded first:
// ProtoCIDStartFileUploadReq, ProtoCIDFileUploadReq chunks); the broker's side is a second user, a manager (--manager),
// who writes to a user by id (ProtoCIDManagerSendMessageToUserReq), or the desk at the stand-in's console (SendBrokerMessage).
// Each new message is pushed to the user's and the managers' connections (ProtoCIDNewMessageEvent). The history
// (ProtoCIDGetMessageHistoryReq) gives the last page, the page before ToMessageId, or all after FromMessageId (the paging
// is this stand-in's choice, the client asks the same way); a file downloads as chunk events (ProtoCIDFileDownloadContentEvent).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;

namespace CIdHub
{
    public sealed partial class HubServer
    {
        /// <summary>The number of messages in a page of the history.</summary>
        public const int ChatPageSize = 20;
        /// <summary>The size of a download chunk.</summary>
        public const int ChatChunkSize = 32 * 1024;
        /// <summary>The manager id of the desk that writes from the stand-in's console.</summary>
        public const long DeskManagerId = 1;

        /// <summary>A chat file: uploaded by its owner (a user, or the desk for a user), complete once its last chunk came.</summary>
        public sealed class ChatFile
        {
            public long Id;
            public User Owner;
            public string Name;
            public readonly MemoryStream Content = new MemoryStream();
            public bool Complete;
        }

        public sealed partial class User
        {
            /// <summary>The user's chat with the broker, oldest first.</summary>
            public readonly List<ProtoCIDMessage> Chat = new List<ProtoCIDMessage>();
            /// <summary>A manager of the broker: writes to the users and reads all chats.</summary>
            public bool IsManager;
        }

        private readonly Dictionary<long, ChatFile> _chatFiles = new Dictionary<long, ChatFile>();
        private long _lastChatMessageId, _lastChatFileId;

        /// <summary>Adds a manager of the broker, who signs in like a user.</summary>
        public long AddManager(string email, string password)
        {
            lock (_lock)
            {
                var manager = Add(email, password);
                manager.IsManager = true;
                return manager.Id;
            }
        }

        /// <summary>The desk writes to the user with the e-mail, with a file when named; the new message's id.</summary>
        public long SendBrokerMessage(string email, string text, string fileName = null, byte[] content = null)
        {
            lock (_lock)
            {
                var user = _users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException($"No user {email}");
                var file = fileName == null ? null : NewChatFile(user, fileName);
                if (file != null)
                {
                    file.Content.Write(content ?? new byte[0]);
                    file.Complete = true;
                }
                return NewChatMessage(user, text, file, DeskManagerId, "Desk").MessageId;
            }
        }

        /// <summary>The user's chat as text lines (who, text, file), oldest first.</summary>
        public string[] ChatOf(string email)
        {
            lock (_lock)
                return _users.First(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase)).Chat
                    .Select(m => $"{(m.ShouldSerializeManagerId() ? "broker" : "trader")}: {m.Text}{(m.ShouldSerializeFileId() ? $" [{m.FileName}, {m.FileSize} B]" : "")}").ToArray();
        }

        private IHasPayloadType Handle(Session session, ProtoCIDGetMessageHistoryReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            var chat = session.User.Chat;
            var messages = request.ShouldSerializeFromMessageId() ? chat.Where(m => m.MessageId > request.FromMessageId)
                : request.ShouldSerializeToMessageId() ? chat.Where(m => m.MessageId < request.ToMessageId).TakeLast(ChatPageSize)
                : chat.TakeLast(ChatPageSize);
            var response = new ProtoCIDGetMessageHistoryRes();
            response.Message.AddRange(messages);
            return response;
        }

        private IHasPayloadType Handle(Session session, ProtoCIDSendMessageToBrokerReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            ChatFile file = null;
            if (request.ShouldSerializeFileId() && !TryGetCompleteFile(session.User, request.FileId, out file))
                return Error("CH_FILE_NOT_FOUND", "The file was not uploaded");
            if (string.IsNullOrWhiteSpace(request.Text) && file == null)
                return Error("CH_MESSAGE_EMPTY", "The message is empty");
            return new ProtoCIDSendMessageToBrokerRes { MessageId = NewChatMessage(session.User, request.Text, file, null, null).MessageId };
        }

        private IHasPayloadType Handle(Session session, ProtoCIDManagerSendMessageToUserReq request)
        {
            if (session.User?.IsManager != true)
                return Error("CH_ACCESS_DENIED", "Only a manager writes to users");
            var user = _users.FirstOrDefault(u => u.Id == request.UserId);
            if (user == null)
                return Error("CH_USER_NOT_FOUND", "No such user");
            ChatFile file = null;
            if (request.ShouldSerializeFileId() && !TryGetCompleteFile(session.User, request.FileId, out file))
                return Error("CH_FILE_NOT_FOUND", "The file was not uploaded");
            var message = NewChatMessage(user, request.Text, file, session.User.Id, session.User.Email.Split('@')[0]);
            return new ProtoCIDManagerSendMessageToUserRes { MessageId = message.MessageId };
        }

        private IHasPayloadType Handle(Session session, ProtoCIDStartFileUploadReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (string.IsNullOrEmpty(request.FileName) || request.FileSize < 0)
                return Error("CH_FILE_INVALID", "The file has no name or a wrong size");
            return new ProtoCIDStartFileUploadRes { FileId = NewChatFile(session.User, request.FileName).Id };
        }

        private IHasPayloadType Handle(Session session, ProtoCIDFileUploadReq request)
        {
            if (!_chatFiles.TryGetValue(request.FileId, out var file) || file.Owner != session.User || file.Complete)
                return Error("CH_FILE_NOT_FOUND", "No upload of this file is open");
            file.Content.Write(request.Content ?? new byte[0]);
            file.Complete = request.IsLast;
            return new ProtoCIDFileUploadRes();
        }

        /// <summary>A file of the user's chat (a manager reads any): its content follows the reply as chunk events.</summary>
        private IHasPayloadType Handle(Session session, ProtoCIDFileDownloadReq request)
        {
            if (session.User == null)
                return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
            if (!_chatFiles.TryGetValue(request.FileId, out var file) || !file.Complete
                || !(session.User.IsManager || file.Owner == session.User || session.User.Chat.Any(m => m.ShouldSerializeFileId() && m.FileId == file.Id)))
                return Error("CH_FILE_NOT_FOUND", "No such file");
            var content = file.Content.ToArray();
            var chunk = 0;
            for (var offset = 0; offset < content.Length || chunk == 0; offset += ChatChunkSize, chunk++)
            {
                var length = Math.Min(ChatChunkSize, content.Length - offset);
                session.Push(new ProtoCIDFileDownloadContentEvent
                {
                    FileId = file.Id, Chunk = chunk, Content = content.AsSpan(offset, length).ToArray(), IsLast = offset + length >= content.Length
                });
            }
            return new ProtoCIDFileDownloadRes();
        }

        private bool TryGetCompleteFile(User owner, long fileId, out ChatFile file) =>
            _chatFiles.TryGetValue(fileId, out file) && file.Owner == owner && file.Complete;

        private ChatFile NewChatFile(User owner, string name)
        {
            var file = new ChatFile { Id = ++_lastChatFileId, Owner = owner, Name = name };
            _chatFiles[file.Id] = file;
            return file;
        }

        /// <summary>Keeps the message in the user's chat and pushes it to the user's and the managers' connections.</summary>
        private ProtoCIDMessage NewChatMessage(User user, string text, ChatFile file, long? managerId, string managerName)
        {
            var message = new ProtoCIDMessage
            {
                MessageId = ++_lastChatMessageId, CreateTimestamp = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), Text = text ?? string.Empty, UserId = user.Id
            };
            if (managerId != null)
            {
                message.ManagerId = managerId.Value;
                message.ManagerName = managerName;
            }
            if (file != null)
            {
                message.FileId = file.Id;
                message.FileName = file.Name;
                message.FileSize = file.Content.Length;
            }
            user.Chat.Add(message);
            foreach (var session in Sessions.Where(s => s.User == user || s.User?.IsManager == true).ToList())
                session.Push(new ProtoCIDNewMessageEvent { Message = message });
            return message;
        }
    }
}
