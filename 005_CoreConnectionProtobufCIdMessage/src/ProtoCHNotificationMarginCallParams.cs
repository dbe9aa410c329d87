/*
 * Carries margin-call notification settings: a required name and threshold, plus an optional
 * showAlert flag whose presence is tracked apart from its value. Log reports the threshold and the
 * name.
 */
using ProtoBuf;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoCHNotificationMarginCallParams : global::ProtoBuf.IExtensible, ILoggableProtoObject
    {
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"callName")]
    public string CallName { get; set; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"marginLevelThreshold")]
    public double MarginLevelThreshold { get; set; }

    /// <summary>
    /// Null until set or read. ShowAlert then reads false and ShouldSerializeShowAlert() returns
    /// false, so the serializer omits field 3, whereas an explicit false is written. ResetShowAlert
    /// returns the flag to that unset state.
    /// </summary>
    private bool? __pbn__ShowAlert;
    [global::ProtoBuf.ProtoMember(3, Name = @"showAlert")]
    public bool ShowAlert
    {
      get { return __pbn__ShowAlert.GetValueOrDefault(); }
      set { __pbn__ShowAlert = value; }
    }
    public bool ShouldSerializeShowAlert() => __pbn__ShowAlert != null;
    public void ResetShowAlert() => __pbn__ShowAlert = null;

    private global::ProtoBuf.IExtension __pbn__extensionData;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    
    public void Log(IProtoLogBuilder protoLogger)
    {
        protoLogger.Property(MarginLevelThreshold, nameof(MarginLevelThreshold))
            .Property(CallName, nameof(CallName));
    }
  }
}
