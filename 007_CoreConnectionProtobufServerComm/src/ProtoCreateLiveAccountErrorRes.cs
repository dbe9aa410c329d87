/*
 * Defines the protobuf-net message returned when creating a live account fails, carrying a payload
 * type tag and an error code. Each optional field keeps a nullable backing value so "never
 * assigned" differs from "assigned the default": getters fall back to the default, ShouldSerialize
 * methods tell the serializer whether to write the field, and Reset methods return it to
 * unassigned.
 */
using System.ComponentModel;
using ProtoBuf;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server;
namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoCreateLiveAccountErrorRes : IExtensible, IHasPayloadType, ILoggableProtoObject, ICreateAccountErrorResponse
  {
    /// <summary>
    /// Holds wire fields this class does not declare, so they are kept when the message is
    /// serialized again.
    /// </summary>
    private IExtension __pbn__extensionData;
    private ProtoCSPayloadType? __pbn__PayloadType;
    private string __pbn__ErrorCode;
    
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    
    [ProtoMember(1, Name="payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_CREATE_LIVE_ACCOUNT_ERROR_RES)]
    public ProtoCSPayloadType PayloadType
    {
      get => this.__pbn__PayloadType ?? ProtoCSPayloadType.PROTO_CREATE_LIVE_ACCOUNT_ERROR_RES;
      set => this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
    }

    public bool ShouldSerializePayloadType() => this.__pbn__PayloadType.HasValue;

    public void ResetPayloadType() => this.__pbn__PayloadType = new ProtoCSPayloadType?();
    
    [ProtoMember(2, Name="errorCode")]
    [DefaultValue("")]
    public string ErrorCode
    {
      get => this.__pbn__ErrorCode ?? "";
      set => this.__pbn__ErrorCode = value;
    }

    public bool ShouldSerializeErrorCode() => this.__pbn__ErrorCode != null;

    public void ResetErrorCode() => this.__pbn__ErrorCode = (string) null;

    /// <summary>
    /// The checked cast throws OverflowException for a negative enum value instead of wrapping it
    /// to a large uint.
    /// </summary>
    uint IHasPayloadType.PayloadType => checked ((uint) this.PayloadType);

    public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(this.ErrorCode, this.ShouldSerializeErrorCode(), "ErrorCode");
  }
}
