using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// A weekday, or NONE for no day; MONDAY to SUNDAY are 1 to 7.
    /// </summary>
    [ProtoContract]
    public enum ProtoDayOfWeek
    {
        NONE = 0,
        MONDAY = 1,
        TUESDAY = 2,
        WEDNESDAY = 3,
        THURSDAY = 4,
        FRIDAY = 5,
        SATURDAY = 6,
        SUNDAY = 7
    }
}
