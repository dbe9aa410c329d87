/*
 * Declares an empty public class holding no members or behaviour.
 */
namespace Core.Connection.Protobuf.Server
{
    public class CommonConnectionProtobufAssemblySatellite
    {
        
    }
}
