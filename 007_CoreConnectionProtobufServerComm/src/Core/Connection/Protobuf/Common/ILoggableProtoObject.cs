namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// A message that writes its fields into a log line through a builder.
    /// </summary>
    public interface ILoggableProtoObject
    {
        void Log(IProtoLogBuilder builder);
    }
}
