/*
 * Asks the server for one symbol's description each time it is called, with no caching. IsReady
 * simply follows the connection's ready state. The promise always completes with a result. A
 * missing description and a failed request both give a result whose flag is false and whose
 * description is null, so callers cannot tell the two apart.
 */
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Domain.SymbolDescription
{
    /// <summary>A symbol's long description and logo, asked for from the trading server; ready while its connection is.</summary>
    [Export(InstanceKind.Singleton, typeof(ISymbolDescriptionRepository))]
    public class SymbolDescriptionRepository : ReadyStatusProviderBase, ISymbolDescriptionRepository
    {
        private readonly IServerCommunicator _communicator;

        public SymbolDescriptionRepository(IServerCommunicator communicator)
        {
            _communicator = communicator;
            _communicator.IsReadyChanged += () => IsReady = _communicator.IsReady;
            IsReady = _communicator.IsReady;
        }

        public Promise<SymbolDescriptionResult> GetAsync(long symbolId, CancellationToken cancellationToken)
        {
            // The caller's cancellation token is handed to the promise.
            var promise = new Promise<SymbolDescriptionResult>(cancellationToken);
            // A reply without a description is reported the same way as an error.
            _communicator.SendRequest<ProtoGetSymbolDescriptionRes>(new ProtoGetSymbolDescriptionReq { SymbolId = symbolId },
                reply => promise.RaiseCompleted(reply.SymbolDescription == null ? new SymbolDescriptionResult(false, null)
                    : new SymbolDescriptionResult(true, new Description(symbolId, reply.SymbolDescription.LongDescription, reply.SymbolDescription.SymbolLogo))),
                error => promise.RaiseCompleted(new SymbolDescriptionResult(false, null)));
            return promise;
        }

        private sealed class Description : ISymbolDescription
        {
            public Description(long symbolId, string html, byte[] image)
            {
                SymbolId = symbolId;
                // A null text becomes an empty string. The image is kept as given and may be null.
                DescriptionHtml = html ?? string.Empty;
                ImageByteArray = image;
            }

            public string DescriptionHtml { get; }
            public byte[] ImageByteArray { get; }
            public long SymbolId { get; }
        }
    }
}
