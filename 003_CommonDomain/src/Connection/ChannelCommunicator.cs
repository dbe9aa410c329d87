using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel;
using Common.Connection.Connection.Channel.Messages;
using Common.Domain.Application.Configuration;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Connection
{
    /// <summary>
    /// A connection to one of the app's servers (the identity hub, the trading server): a channel to
    /// the first proxy of the build's proxy list on the server's port, opened by the first request
    /// (or Connect). Each request goes out with a client message id; the reply with that id completes
    /// it (an error reply fails it), other messages go to the callbacks registered for their type.
    /// Replies, callbacks and the ready state change on the main thread; a channel that closes fails
    /// what waits for a reply.
    /// </summary>
    public abstract class ChannelCommunicator : ReadyStatusProviderBase, ICommunicator, IRequestAsPromiseSender, IRequestAsTaskSender
    {
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(10);

        private readonly ILogger _logger;
        private readonly ProtobufMessageSerializer _serializer;
        private readonly IProxyListsBuildConfiguration _proxyLists;
        private readonly IRequestAsTaskSender _taskSender;
        private readonly Dictionary<string, ServerRequest> _pending = new Dictionary<string, ServerRequest>();
        private readonly Dictionary<Type, List<Delegate>> _callbacks = new Dictionary<Type, List<Delegate>>();
        private WebSocketChannel _channel;
        private Task<bool> _connecting;
        private long _lastMessageId;
        private int _failedConnects;

        protected ChannelCommunicator(ProtobufMessageSerializer serializer, IMainThreadDispatcher mainThread, IProxyListsBuildConfiguration proxyLists,
            IBuildConfiguration buildConfiguration)
        {
            _logger = LoggerFactory.GetClassLogger(GetType().Name);
            _serializer = serializer;
            MainThread = mainThread;
            _proxyLists = proxyLists;
            BuildConfiguration = buildConfiguration;
            _taskSender = new RequestAsTaskSenderAdapter(this);
        }

        protected IMainThreadDispatcher MainThread { get; }
        protected IBuildConfiguration BuildConfiguration { get; }

        /// <summary>The server's port (the build configuration's).</summary>
        protected abstract int Port { get; }

        /// <summary>Raised when the channel closes without Disconnect.</summary>
        public event Action ConnectionLost;

        /// <summary>What sign-in requests name as the client: the product and its version.</summary>
        public string ClientAgent => $"{BuildConfiguration.ProductName} {BuildConfiguration.Version}";

        /// <summary>True while the channel is open.</summary>
        public bool IsConnected => _channel != null;

        /// <summary>The server's address: the first proxy of the build's list (its IP address when it says so) on the server's port.</summary>
        public Uri ServerUri
        {
            get
            {
                var proxy = _proxyLists.NewBPAConfiguration?.ProxyInfos?.FirstOrDefault();
                if (proxy == null)
                    return null;
                return new UriBuilder("ws", proxy.UseIPAddress ? proxy.IPAddress : proxy.HostName, Port).Uri;
            }
        }

        /// <summary>Opens the channel unless it is open or opening; true once open.</summary>
        public Task<bool> Connect()
        {
            if (_channel != null)
                return Task.FromResult(true);
            return _connecting ??= OpenChannel();
        }

        private async Task<bool> OpenChannel()
        {
            var uri = ServerUri;
            var channel = new WebSocketChannel();
            channel.Read += message => OnRead(channel, message);
            channel.Closed += () => MainThread.ExecuteAsync(() => OnClosed(channel));
            try
            {
                if (uri == null)
                    throw new InvalidOperationException("The build's proxy list names no server address");
                using (var timeout = new CancellationTokenSource(ConnectTimeout))
                {
                    // Not back on the main thread: what follows goes there itself, and a failed connect is seen even when it takes no more work.
                    await channel.ConnectAsync(uri, timeout.Token).ConfigureAwait(false);
                }
            }
            catch (Exception exception)
            {
                // A server out of reach is tried again (ConnectionManager): the first failure of a row is told.
                if (Interlocked.Increment(ref _failedConnects) == 1)
                    _logger.Warn($"Cannot connect to {uri}: {exception.Message}");
                channel.Dispose();
                await MainThread.ExecuteAsync(() => { _connecting = null; });
                return false;
            }

            return await MainThread.ExecuteAsync(() =>
            {
                _connecting = null;
                // A channel the server closed at once is not taken.
                if (!channel.IsOpen)
                    return false;
                _channel = channel;
                if (Interlocked.Exchange(ref _failedConnects, 0) > 0)
                    _logger.Info($"Connected to {uri}");
                OnOpened();
                return true;
            });
        }

        /// <summary>The channel is open (main thread).</summary>
        protected virtual void OnOpened() => IsReady = true;

        /// <summary>Closes the channel; what waits for a reply fails.</summary>
        public void Disconnect()
        {
            var channel = _channel;
            if (channel == null)
                return;
            Close(channel);
            channel.Dispose();
        }

        private void OnClosed(WebSocketChannel channel)
        {
            if (_channel != channel)
                return;
            Close(channel);
            ConnectionLost.Raise();
        }

        /// <summary>The channel is closed (main thread): not ready, what waits for a reply fails.</summary>
        protected virtual void Close(WebSocketChannel channel)
        {
            _channel = null;
            IsReady = false;
            var pending = _pending.Values.ToList();
            _pending.Clear();
            foreach (var request in pending)
                request.Fail(new ConnectionError("ConnectionClosed"));
        }

        public IServerRequest SendRequest(object request)
        {
            var serverRequest = new ServerRequest(Interlocked.Increment(ref _lastMessageId).ToString(), request);
            _ = Send(serverRequest);
            return serverRequest;
        }

        public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null)
        {
            var promise = new Promise<PromiseResultWithResponse>(cancellationToken ?? CancellationToken.None);
            var serverRequest = (ServerRequest) SendRequest(request);
            serverRequest.Replied += result => promise.RaiseCompleted(result);
            return promise;
        }

        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken) where TResponse : class =>
            SendRequestAsTask<TResponse>(request, cancellationToken.SystemThreadingToken);

        /// <summary>The request's promise is made on the main thread, where the reply completes it (callers may be on the UI thread).</summary>
        public Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken) where TResponse : class =>
            MainThread.CheckAccess() ? _taskSender.SendRequestAsTask<TResponse>(request, cancellationToken)
                : MainThread.ExecuteAsync(() => _taskSender.SendRequestAsTask<TResponse>(request, cancellationToken));

        /// <summary>Sends a message that gets no reply; done once written (or failed).</summary>
        protected Task Post(object message) => Send(new ServerRequest(Interlocked.Increment(ref _lastMessageId).ToString(), message));

        private async Task Send(ServerRequest request)
        {
            if (!await MainThread.ExecuteAsync<bool>(Connect))
            {
                await MainThread.ExecuteAsync(() => request.Fail(new ConnectionError("ConnectionFailed")));
                return;
            }

            var channel = await MainThread.ExecuteAsync(() =>
            {
                if (_channel != null)
                    _pending[request.ClientMessageId] = request;
                return _channel;
            });
            if (channel == null)
            {
                await MainThread.ExecuteAsync(() => request.Fail(new ConnectionError("ConnectionClosed")));
                return;
            }

            try
            {
                await channel.WriteAsync(_serializer.Serialize((IHasPayloadType) request.Request, request.ClientMessageId));
            }
            catch (Exception exception)
            {
                // A socket that failed or closed meanwhile is the lost connection, which Closed reports (and ConnectionManager opens again).
                if (exception is System.Net.WebSockets.WebSocketException || exception is ObjectDisposedException)
                    _logger.Info($"Cannot send {request.Request.GetType().Name}: the connection is lost ({exception.Message})");
                else
                    _logger.Error($"Cannot send {request.Request.GetType().Name}: {exception.Message}");
                channel.Dispose();
            }
        }

        private void OnRead(WebSocketChannel channel, IInboundPipelineMessage message)
        {
            var received = (ReceivedBytesMessage) message;
            object response;
            string clientMessageId;
            try
            {
                response = _serializer.Deserialize(received, out clientMessageId);
            }
            finally
            {
                _ = channel.WriteAsync(new ReceivedBytesHandledMessage(received));
            }

            if (response != null)
                MainThread.ExecuteAsync(() => OnMessage(response, clientMessageId));
        }

        private void OnMessage(object message, string clientMessageId)
        {
            if (clientMessageId != null && _pending.TryGetValue(clientMessageId, out var request))
            {
                _pending.Remove(clientMessageId);
                var error = ToError(message);
                if (error != null)
                    request.Fail(error);
                else
                    request.Succeed(message);
                return;
            }

            if (_callbacks.TryGetValue(message.GetType(), out var callbacks))
            {
                foreach (var callback in callbacks.ToList())
                    callback.DynamicInvoke(message, clientMessageId);
            }
        }

        /// <summary>The error that a reply tells of; null when it is no error reply.</summary>
        protected virtual Error ToError(object reply) =>
            reply is ProtoErrorRes error ? new Error(error.ErrorCode, string.IsNullOrEmpty(error.Description) ? error.ErrorCode : error.Description) : null;

        public IDisposable RegisterCallback<TEvent>(Action<TEvent, string> handler)
        {
            if (!_callbacks.TryGetValue(typeof(TEvent), out var callbacks))
                _callbacks[typeof(TEvent)] = callbacks = new List<Delegate>();
            callbacks.Add(handler);
            return new Subscription(() => UnregisterCallback(handler));
        }

        public void UnregisterCallback<TEvent>(Action<TEvent, string> handler)
        {
            if (_callbacks.TryGetValue(typeof(TEvent), out var callbacks))
                callbacks.Remove(handler);
        }

        private sealed class Subscription : IDisposable
        {
            private Action _dispose;

            public Subscription(Action dispose) => _dispose = dispose;

            public void Dispose()
            {
                _dispose?.Invoke();
                _dispose = null;
            }
        }

        /// <summary>One request sent: completes once, with the reply or with the error.</summary>
        private sealed class ServerRequest : IServerRequest
        {
            public ServerRequest(string clientMessageId, object request)
            {
                ClientMessageId = clientMessageId;
                Request = request;
            }

            public string ClientMessageId { get; }
            public object Request { get; }

            public event Action<OperationResultArgs> Complete;
            public event Action Success;
            public event Action<PromiseResultWithResponse> Replied;

            public void Succeed(object response)
            {
                Complete.Raise(new OperationResultArgs(OperationResult.Ok, response));
                Success.Raise();
                Replied.Raise(new PromiseResultWithResponse(true, response, null));
            }

            public void Fail(Error error)
            {
                Complete.Raise(new OperationResultArgs(error is ConnectionError ? OperationResult.ConnectionError : OperationResult.UnknownError, error));
                Replied.Raise(new PromiseResultWithResponse(false, null, error));
            }
        }
    }
}
