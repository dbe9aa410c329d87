/*
 * Defines a protobuf-net message for a single tick. It has a required Unix-millisecond timestamp
 * and a required tick value, and no optional fields. The timestamp serves as both the IId identity
 * and the IStampable creation time.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoTickData : IExtensible, IId, IStampable<DateTime>, ILoggableProtoObject, ITickDataInServerFormat
{
    private IExtension? __pbn__extensionData;

    IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "timestamp", IsRequired = true)]
    public long Timestamp { get; set; }

    [ProtoMember(2, Name = "tick", IsRequired = true)]
    public long Tick { get; set; }

    /// <summary>
    /// The timestamp doubles as the identity, so two ticks in the same millisecond share an id.
    /// </summary>
    public long GetId()
        => Timestamp;

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger.Property(Tick, nameof(Tick))
            .TimestampProperty(Timestamp, nameof(Timestamp));
    }

    public DateTime GetCreationStamp()
    {
        // The timestamp is read as milliseconds. For example, 1735689600000 becomes 1735689600
        // seconds after the Unix epoch.
        return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(Timestamp);
    }
}
