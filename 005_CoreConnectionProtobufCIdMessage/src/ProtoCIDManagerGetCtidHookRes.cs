	/*
	 * Response to the manager hook lookup, carrying a hook type and a hook end timestamp in the
	 * same shape as the account hook response. Each field keeps a nullable backing value. Getters
	 * fall back to a default, ShouldSerialize* methods decide whether protobuf-net writes the
	 * field, and Reset* methods make it absent again.
	 */
	using ProtoBuf;
	using System.ComponentModel;
	using Core.Connection.Protobuf.Common;
	
	using global::ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
  [ProtoContract()]
  public class ProtoCIDManagerGetCtidHookRes : IExtensible, IHasPayloadType, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    private ProtoCHPayloadType? __pbn__PayloadType;
    private ProtoCIDHookType? __pbn__HookType;
    private long? __pbn__HookEndTimestamp;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

    [ProtoMember(1, IsRequired = false, Name=@"payloadType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCHPayloadType.CID_MANAGER_GET_CTID_HOOK_RES)]
    public ProtoCHPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_MANAGER_GET_CTID_HOOK_RES;
      set => this.__pbn__PayloadType = value;
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCHPayloadType?();

    [ProtoMember(2, IsRequired = false, Name=@"hookType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ProtoCIDHookType.FREE_TRADES_PERIOD)]
    public ProtoCIDHookType HookType
    {
      // An unset hook type reads as FREE_TRADES_PERIOD, so check ShouldSerializeHookType to learn
      // whether the sender actually supplied one.
      get => this.__pbn__HookType ?? ProtoCIDHookType.FREE_TRADES_PERIOD;
      set => this.__pbn__HookType = value;
    }

    public bool ShouldSerializeHookType() => this.__pbn__HookType != null;

    public void ResetHookType() => this.__pbn__HookType = new ProtoCIDHookType?();

    [ProtoMember(3, IsRequired = false, Name=@"hookEndTimestamp", DataFormat = DataFormat.TwosComplement)]
    public long HookEndTimestamp
    {
      get => this.__pbn__HookEndTimestamp ?? 0L;
      // Wrapping the value in long? marks it present even when it is 0, so 0 is written explicitly
      // rather than omitted.
      set => this.__pbn__HookEndTimestamp = new long?(value);
    }

    public bool ShouldSerializeHookEndTimestamp() => this.__pbn__HookEndTimestamp.HasValue;

    public void ResetHookEndTimestamp() => this.__pbn__HookEndTimestamp = new long?();

    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger)
    {
      // Each optional value is logged together with its presence flag, hook type first.
      protoLogger
        .Property<ProtoCIDHookType>(this.HookType, this.ShouldSerializeHookType(), "HookType")
        .Property<long>(this.HookEndTimestamp, this.ShouldSerializeHookEndTimestamp(), "HookEndTimestamp");
    }
  }
}
