/*
 * Returns a Protobuf version as a string.
 */
namespace Common.Domain.Connection
{
    public interface IProtobufVersionService
    {
        string GetProtobufVersion();
    }
}
