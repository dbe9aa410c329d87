/*
 * Request message pairing a payload type, which reads as the exposure-symbol list request value
 * until assigned, with a required book type. Log writes only the book type.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
  [ProtoContract]
  public class ProtoExposureSymbolListReq : IExtensible, ILoggableProtoObject, IHasPayloadType
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// Null until assigned, which leaves field 1 off the wire.
    /// </summary>
    private ProtoCSPayloadType? __pbn__PayloadType;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
    }

    [ProtoMember(1, Name = "payloadType")]
    [DefaultValue(ProtoCSPayloadType.PROTO_EXPOSURE_SYMBOL_LIST_REQ)]
    public ProtoCSPayloadType PayloadType
    {
      get
      {
        ProtoCSPayloadType? payloadType = this.__pbn__PayloadType;
        return !payloadType.HasValue ? ProtoCSPayloadType.PROTO_EXPOSURE_SYMBOL_LIST_REQ : payloadType.GetValueOrDefault();
      }
      set
      {
        this.__pbn__PayloadType = new ProtoCSPayloadType?(value);
      }
    }

    public bool ShouldSerializePayloadType()
    {
      return this.__pbn__PayloadType.HasValue;
    }

    public void ResetPayloadType()
    {
      this.__pbn__PayloadType = new ProtoCSPayloadType?();
    }

    public void Log(IProtoLogBuilder builder)
    {
      // Unlike the nullable fields, BookType has no presence flag, so only its value is passed.
      builder.Property<ProtoBookRequestType>(this.BookType, nameof (BookType));
    }

    uint IHasPayloadType.PayloadType
    {
      get
      {
        return (uint) this.PayloadType;
      }
    }

    /// <summary>
    /// Starts as ALL_BOOKS_REQUEST and, being required, is always written, so a request left
    /// untouched still sends that value.
    /// </summary>
    [ProtoMember(2, Name = "bookType", IsRequired = true)]
    public ProtoBookRequestType BookType { get; set; } = ProtoBookRequestType.ALL_BOOKS_REQUEST;
  }
}
