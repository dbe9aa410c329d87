/*
 * Preference update actions as a protobuf-net contract enum, numbered 1 through 3.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHPreferenceUpdateAction
    {
        STORE_PREFERENCE = 1,

        DELETE_PREFERENCE = 2,

        APPEND_PREFERENCE = 3,
    }
}
