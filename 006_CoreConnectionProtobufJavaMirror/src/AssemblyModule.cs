using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Build;
using Core.Container.Modules;

namespace Core.Connection.Protobuf.JavaMirror
{
    /// <summary>
    /// Registers the map module of the copy trading messages.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<JMMessagesMapModule, IProtobufTypesMapModule>();
        }
    }
}
