/*
 * Carries a recipient record of three required fields, each marked Obsolete so that any use of
 * them draws a compiler warning, plus an extension slot for unknown fields. Log reports the
 * confirmation flag and the id directly and sends the email through SecureProperty.
 */
using System;

using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHRecipient : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
    /// <summary>
    /// Required, so 0 is written when this is never assigned.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"recipientId")]
    [System.Obsolete]
    public long RecipientId { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"recipientEmail")]
    [System.Obsolete]
    public string RecipientEmail { get; set; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"confirmed")]
    [System.Obsolete]
    public bool Confirmed { get; set; }

    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder
            .Property(Confirmed, nameof(Confirmed))
            .SecureProperty(RecipientEmail, nameof(RecipientEmail))
            .Property(RecipientId, nameof(RecipientId));
    }
  }
}
