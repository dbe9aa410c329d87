using Core.Connection.Protobuf.Common;
using Core.Container.Build;
using Core.Container.Modules;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Registers the map modules of the CId and hub cloud messages.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<CIDMessagesMapModule, IProtobufTypesMapModule>();
            builder.RegisterSingleInstance<HubCloudMessagesMapModule, IProtobufTypesMapModule>();
        }
    }
}
