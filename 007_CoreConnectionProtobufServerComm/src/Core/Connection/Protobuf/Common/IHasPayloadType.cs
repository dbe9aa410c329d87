namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// A message that names its own payload type, the number that goes in front of it in a frame.
    /// </summary>
    public interface IHasPayloadType
    {
        uint PayloadType { get; }
    }
}
