// Stand-in for the identity hub server (no registry serves it): listens on 127.0.0.1 for WebSocket connections whose
// binary messages are the app's frames (ProtobufMessageSerializer), and answers the sign-in requests over an in-memory
// user list: sign-up (ProtoCHCreateCtidReq), sign-in with e-mail or user id and password (ProtoCHAuthCtidReq), sign-in
// with an auth or reconnect token (ProtoCHCtidTokenAuthReq) and sign-out (ProtoCHRevokeCtidAuthTokenReq). Any other
// request goes to a Handle(Session, request) method of this class's other files (one file an area), else gets an error
// reply; a handler may push events to its session or to others. Users live as long as the process, tokens too unless
// kept in a file (LoadTokens); a plain HTTP request gets the maintenance document (HubServer.Maintenance.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Services;
using Core.Connection.Protobuf.CId.Messages;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;

namespace CIdHub
{
    public sealed partial class HubServer : IDisposable
    {
        /// <summary>A user; each area's file adds the fields it keeps per user.</summary>
        public sealed partial class User
        {
            public long Id;
            public string Email, Password;
            public DateTime Created;
        }

        /// <summary>One client connection; each area's file adds the fields it keeps per connection.</summary>
        public sealed partial class Session
        {
            public User User;
            public string AuthToken;
            internal Func<IHasPayloadType, Task> Sender;

            /// <summary>Sends an event to this connection (no client message id); to a connection that has closed, nothing.</summary>
            public void Push(IHasPayloadType message) =>
                Sender?.Invoke(message).ContinueWith(t => _ = t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }

        private readonly object _lock = new object();
        private readonly List<User> _users = new List<User>();
        private readonly Dictionary<string, User> _authTokens = new Dictionary<string, User>();
        private readonly Dictionary<string, User> _reconnectTokens = new Dictionary<string, User>();
        private readonly List<Session> _sessions = new List<Session>();
        private readonly Dictionary<Type, System.Reflection.MethodInfo> _handlers = typeof(HubServer)
            .GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
            .Where(m => m.Name == "Handle" && m.GetParameters().Length == 2 && m.GetParameters()[0].ParameterType == typeof(Session))
            .ToDictionary(m => m.GetParameters()[1].ParameterType);
        private readonly ProtobufMessageSerializer _serializer = new ProtobufMessageSerializer(new ProtobufTypesMap(new IProtobufTypesMapModule[]
            { new CIDMessagesMapModule(), new CommonMessagesMapModule(), new CSMessagesMapModule(), new HubCloudMessagesMapModule(), new Core.Connection.Protobuf.JavaMirror.Messages.JMMessagesMapModule() }));
        private readonly TcpListener _listener;
        private readonly CancellationTokenSource _stop = new CancellationTokenSource();

        /// <summary>
        /// Listens on the loopback address (127.0.0.1 unless named) at the port (0: a free one, see Port); not yet when told
        /// (Listen), so that a reconnecting app finds the command line's users and tokens.
        /// </summary>
        public HubServer(int port, IPAddress address = null, bool listen = true)
        {
            _listener = new TcpListener(address ?? IPAddress.Loopback, port);
            Port = port;
            if (listen)
                Listen();
        }

        public void Listen()
        {
            _listener.Start();
            Port = ((IPEndPoint) _listener.LocalEndpoint).Port;
            _ = Task.Run(Accept);
        }

        /// <summary>The port listened on (kept after Dispose, so that a new server can take the same one).</summary>
        public int Port { get; private set; }

        /// <summary>The open connections (taken under the lock).</summary>
        private IEnumerable<Session> Sessions => _sessions;

        /// <summary>Adds a user who can sign in with the e-mail (or the id it returns) and the password.</summary>
        public long AddUser(string email, string password)
        {
            lock (_lock)
                return Add(email, password).Id;
        }

        private User Add(string email, string password)
        {
            var user = new User { Id = 1000001 + _users.Count, Email = email, Password = password, Created = DateTime.UtcNow };
            _users.Add(user);
            return user;
        }

        private async Task Accept()
        {
            while (!_stop.IsCancellationRequested)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(_stop.Token); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(client));
            }
        }

        private async Task Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                WebSocket socket;
                try { socket = await Handshake(stream, AnswerHttp); }
                catch (Exception) { return; }
                if (socket == null)
                    return;
                var session = new Session();
                var sending = new SemaphoreSlim(1, 1);
                async Task Send(IHasPayloadType message, string clientMessageId)
                {
                    await sending.WaitAsync();
                    try
                    {
                        using (var send = _serializer.Serialize(message, clientMessageId))
                            await socket.SendAsync(new ArraySegment<byte>(send.Buffer.Bytes, 0, send.Buffer.Length), WebSocketMessageType.Binary, true, _stop.Token);
                    }
                    finally { sending.Release(); }
                }
                session.Sender = m => Send(m, null);
                lock (_lock)
                    _sessions.Add(session);
                var chunk = new byte[8192];
                var frame = new MemoryStream();
                try
                {
                    while (!_stop.IsCancellationRequested)
                    {
                        var result = await socket.ReceiveAsync(new ArraySegment<byte>(chunk), _stop.Token);
                        if (result.MessageType == WebSocketMessageType.Close)
                            break;
                        frame.Write(chunk, 0, result.Count);
                        if (!result.EndOfMessage)
                            continue;
                        object request;
                        string clientMessageId;
                        using (var received = new ReceivedBytesMessage(PooledBuffer.Copy(new ReadOnlySpan<byte>(frame.GetBuffer(), 0, (int) frame.Length))))
                            request = _serializer.Deserialize(received, out clientMessageId);
                        frame.SetLength(0);
                        IHasPayloadType reply;
                        lock (_lock)
                            reply = Answer(session, request);
                        if (reply != null)
                            await Send(reply, clientMessageId);
                    }
                }
                catch (Exception) { }
                lock (_lock)
                    _sessions.Remove(session);
            }
        }

        /// <summary>
        /// The server side of the WebSocket opening handshake (RFC 6455); a request of another kind gets the plain HTTP answer
        /// that <paramref name="answerHttp"/> gives to its header (null: the WebSocket is accepted).
        /// </summary>
        private static async Task<WebSocket> Handshake(NetworkStream stream, Func<string, bool, string> answerHttp)
        {
            var header = new StringBuilder();
            var one = new byte[1];
            while (!header.ToString().EndsWith("\r\n\r\n", StringComparison.Ordinal))
            {
                if (await stream.ReadAsync(one, 0, 1) == 0)
                    return null;
                header.Append((char) one[0]);
            }

            var key = header.ToString().Split("\r\n").Select(l => l.Split(':', 2)).Where(p => p.Length == 2)
                .FirstOrDefault(p => p[0].Trim().Equals("Sec-WebSocket-Key", StringComparison.OrdinalIgnoreCase))?[1].Trim();
            var answer = answerHttp(header.ToString(), key != null);
            if (key == null || answer != null)
            {
                var reply = Encoding.UTF8.GetBytes(answer ?? "HTTP/1.1 400 Bad Request\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                await stream.WriteAsync(reply, 0, reply.Length);
                return null;
            }

            var accept = Convert.ToBase64String(SHA1.HashData(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            var response = Encoding.ASCII.GetBytes($"HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: {accept}\r\n\r\n");
            await stream.WriteAsync(response, 0, response.Length);
            return WebSocket.CreateFromStream(stream, true, null, TimeSpan.FromSeconds(30));
        }

        private IHasPayloadType Answer(Session session, object request)
        {
            switch (request)
            {
                case ProtoCHCreateCtidReq signUp:
                    if (string.IsNullOrWhiteSpace(signUp.Email) || !signUp.Email.Contains('@'))
                        return Error("CH_EMAIL_INVALID", "The e-mail address is not valid");
                    if (_users.Any(u => string.Equals(u.Email, signUp.Email, StringComparison.OrdinalIgnoreCase)))
                        return Error("CH_EMAIL_ALREADY_EXISTS", "An account with this e-mail already exists");
                    if (string.IsNullOrEmpty(signUp.Password))
                        return Error("CH_PASSWORD_INVALID", "The password is not valid");
                    var createdProfile = SignIn(session, Referred(SignedUp(Add(signUp.Email, signUp.Password)), signUp), out var createdReconnectToken);
                    return new ProtoCHCreateCtidRes { AuthToken = createdProfile.AuthToken, ReconnectToken = createdReconnectToken, Profile = createdProfile };
                case ProtoCHAuthCtidReq login:
                    var user = _users.FirstOrDefault(u => string.Equals(u.Email, login.Login, StringComparison.OrdinalIgnoreCase) || u.Id.ToString() == login.Login);
                    if (user == null || user.Password != login.Password)
                        return Error("CH_CTID_AUTH_FAILURE", "Invalid e-mail, ID or password");
                    var profile = SignIn(session, user, out var reconnectToken);
                    return new ProtoCHAuthCtidRes { Profile = profile, ReconnectToken = reconnectToken };
                case ProtoCHCtidTokenAuthReq tokenLogin:
                    if (!_authTokens.TryGetValue(tokenLogin.AuthToken ?? string.Empty, out var tokenUser)
                        && !_reconnectTokens.TryGetValue(tokenLogin.ReconnectToken, out tokenUser))
                        return Error("CH_ACCESS_TOKEN_INVALID", "The sign-in has expired, please sign in again");
                    _reconnectTokens.Remove(tokenLogin.ReconnectToken);
                    var tokenProfile = SignIn(session, tokenUser, out var newReconnectToken);
                    return new ProtoCHCtidTokenAuthRes { Profile = tokenProfile, ReconnectToken = newReconnectToken };
                case ProtoCHRevokeCtidAuthTokenReq _:
                    if (session.User == null)
                        return Error("CH_CLIENT_NOT_AUTHENTICATED", "Not signed in");
                    _authTokens.Remove(session.AuthToken);
                    foreach (var token in _reconnectTokens.Where(t => t.Value == session.User).Select(t => t.Key).ToList())
                        _reconnectTokens.Remove(token);
                    session.User = null;
                    session.AuthToken = null;
                    SaveTokens();
                    return new ProtoCHRevokeCtidAuthTokenRes();
                default:
                    if (request != null && _handlers.TryGetValue(request.GetType(), out var handler))
                        return (IHasPayloadType) handler.Invoke(this, new[] { session, request });
                    return Error("CH_UNSUPPORTED_REQUEST", $"The hub stand-in does not serve {request?.GetType().Name ?? "this message"}");
            }
        }

        /// <summary>Opens the session for the user with new auth and reconnect tokens.</summary>
        private ProtoCHCtidProfile SignIn(Session session, User user, out string reconnectToken)
        {
            session.User = user;
            session.AuthToken = NewToken();
            _authTokens[session.AuthToken] = user;
            reconnectToken = NewToken();
            _reconnectTokens[reconnectToken] = user;
            SaveTokens();
            return new ProtoCHCtidProfile
            {
                UserId = user.Id,
                Email = user.Email,
                Nickname = user.Email.Split('@')[0],
                AuthToken = session.AuthToken,
                CtidStatus = user.EmailUnconfirmed ? ProtoCHCtidStatus.CTID_NEW : ProtoCHCtidStatus.CTID_ACTIVE,
                UtcCreateTimestamp = new DateTimeOffset(user.Created).ToUnixTimeMilliseconds()
            };
        }

        private static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

        private string _tokensFile;

        /// <summary>
        /// Keeps the sign-in tokens in the file (read now, written at each change; lines "auth|reconnect &lt;token&gt; &lt;e-mail&gt;"),
        /// so that a hub started again with the same users takes the tokens it gave before (a reconnecting app's).
        /// </summary>
        public void LoadTokens(string path)
        {
            lock (_lock)
            {
                _tokensFile = path;
                if (!File.Exists(path))
                    return;
                foreach (var words in File.ReadAllLines(path).Select(l => l.Split(' ')).Where(w => w.Length == 3))
                {
                    var user = _users.FirstOrDefault(u => u.Email == words[2]);
                    if (user != null)
                        (words[0] == "auth" ? _authTokens : _reconnectTokens)[words[1]] = user;
                }
            }
        }

        // Under the lock.
        private void SaveTokens()
        {
            if (_tokensFile != null)
                File.WriteAllLines(_tokensFile, _authTokens.Select(t => $"auth {t.Key} {t.Value.Email}")
                    .Concat(_reconnectTokens.Select(t => $"reconnect {t.Key} {t.Value.Email}")));
        }

        internal static ProtoErrorRes Error(string code, string description) => new ProtoErrorRes { ErrorCode = code, Description = description };

        public void Dispose()
        {
            _stop.Cancel();
            _listener.Stop();
        }
    }
}
