/*
 * Which parts of a news item to return; 0, the default, is SUMMARY.
 */
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public enum ProtoCIDFXStreetNewsReturnData
    {
        SUMMARY = 0,
        SUMMARY_AND_HTML = 1,
        HTML = 2,
        NO_SUMMARY_NO_HTML = 3
    }
}
