using Common.Domain.Application.Configuration;
using Common.Domain.Connection.ConnectionTasks;
using Core.Connection.Protobuf.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Connection
{
    /// <summary>
    /// The connection to the identity hub (on the hub's port), ready while open; the framing,
    /// requests and callbacks are ChannelCommunicator's.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(ICIdCommunicator), typeof(CIdCommunicator))]
    public class CIdCommunicator : ChannelCommunicator, ICIdCommunicator
    {
        public CIdCommunicator(ProtobufMessageSerializer serializer, IMainThreadDispatcher mainThread, IProxyListsBuildConfiguration proxyLists,
            IBuildConfiguration buildConfiguration) : base(serializer, mainThread, proxyLists, buildConfiguration)
        {
        }

        protected override int Port => BuildConfiguration.CIdWebSocketPort;
    }
}
