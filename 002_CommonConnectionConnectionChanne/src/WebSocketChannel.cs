using System;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using Common.Connection.Connection.Channel.Messages;
using Common.Connection.Connection.Services;

namespace Common.Connection.Connection.Channel
{
    /// <summary>
    /// The connection to a server over a WebSocket whose binary messages are the frames. A frame read
    /// comes in as a ReceivedBytesMessage (Read, on the reading thread); the program writes a
    /// SendBytesMessage to send a frame and a ReceivedBytesHandledMessage once it has handled a
    /// received one (its buffer goes back). Closed fires once, when the socket closes or fails.
    /// </summary>
    public sealed class WebSocketChannel : IDisposable
    {
        private readonly ClientWebSocket _socket = new ClientWebSocket();
        private readonly SemaphoreSlim _sendLock = new SemaphoreSlim(1, 1);
        private int _closed;

        /// <summary>False once Closed has fired.</summary>
        public bool IsOpen => Volatile.Read(ref _closed) == 0;

        public event Action<IInboundPipelineMessage> Read;
        public event Action Closed;

        public async Task ConnectAsync(Uri uri, CancellationToken cancellationToken)
        {
            await _socket.ConnectAsync(uri, cancellationToken).ConfigureAwait(false);
            _ = Task.Run(ReadFrames);
        }

        public async Task WriteAsync(IOutboundPipelineMessage message)
        {
            switch (message)
            {
                case SendBytesMessage send:
                    using (send)
                    {
                        await _sendLock.WaitAsync().ConfigureAwait(false);
                        try
                        {
                            await _socket.SendAsync(new ArraySegment<byte>(send.Buffer.Bytes, 0, send.Buffer.Length), WebSocketMessageType.Binary, true, CancellationToken.None).ConfigureAwait(false);
                        }
                        finally
                        {
                            _sendLock.Release();
                        }
                    }
                    break;
                case ReceivedBytesHandledMessage handled:
                    handled.Dispose();
                    break;
            }
        }

        private async Task ReadFrames()
        {
            var chunk = new byte[8192];
            var frame = new MemoryStream();
            try
            {
                while (true)
                {
                    var result = await _socket.ReceiveAsync(new ArraySegment<byte>(chunk), CancellationToken.None).ConfigureAwait(false);
                    if (result.MessageType == WebSocketMessageType.Close)
                        break;
                    frame.Write(chunk, 0, result.Count);
                    if (!result.EndOfMessage)
                        continue;
                    Read?.Invoke(new ReceivedBytesMessage(PooledBuffer.Copy(new ReadOnlySpan<byte>(frame.GetBuffer(), 0, (int) frame.Length))));
                    frame.SetLength(0);
                }
            }
            catch (WebSocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (OperationCanceledException)
            {
            }

            OnClosed();
        }

        private void OnClosed()
        {
            if (Interlocked.Exchange(ref _closed, 1) == 0)
                Closed?.Invoke();
        }

        public void Dispose()
        {
            _socket.Abort();
            _socket.Dispose();
            OnClosed();
        }
    }
}
