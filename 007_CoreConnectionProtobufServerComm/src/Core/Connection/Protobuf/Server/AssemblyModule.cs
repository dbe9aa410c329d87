using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Build;
using Core.Container.Modules;

namespace Core.Connection.Protobuf.Server
{
    /// <summary>
    /// Registers the trading server's map modules and the map and serializer that read frames with
    /// the map modules of every protocol part registered in the container.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<CSMessagesMapModule, IProtobufTypesMapModule>();
            builder.RegisterSingleInstance<CSBlotterAmqpMessagesMapModule, IProtobufTypesMapModule>();
            builder.RegisterSingleInstance<CommonMessagesMapModule, IProtobufTypesMapModule>();
            builder.RegisterSingleInstanceAsSelf<ProtobufTypesMap>();
            builder.RegisterSingleInstanceAsSelf<ProtobufMessageSerializer>();
        }
    }
}
