/*
 * Pairs a monthly volume with a discount in a protobuf-net message. Both are required, so both are
 * written even when zero, and Log reports them in that order.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
   [global::ProtoBuf.ProtoContract()]
  public class ProtoDynamicCommission : IExtensible, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Numbering starts at tag 2. The tags, not the declaration order, are what the other side must
    /// decode the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"monthlyVolume", IsRequired = true)]
    public long MonthlyVolume { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"discount", IsRequired = true)]
    public long Discount { get; set; }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger.Property(MonthlyVolume, nameof(MonthlyVolume)).Property(Discount, nameof(Discount));
    }
  }
}
