/*
 * Plant statuses as a protobuf-net contract enum, with members numbered 1 through 5 and none at
 * zero.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHPlantStatus
    {
        PLANT_STATUS_FULL = 1,

        PLANT_STATUS_ISOLATED = 2,

        PLANT_STATUS_DEMO = 3,

        PLANT_STATUS_GUEST = 4,

        PLANT_STATUS_UNKNOWN = 5,
    }
}
