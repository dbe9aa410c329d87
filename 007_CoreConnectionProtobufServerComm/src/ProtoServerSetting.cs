/*
 * Pairs a setting key from ProtoServerSettingType with an optional string value in a protobuf-net
 * message. Log reports the key, then the value with its presence flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
   [global::ProtoBuf.ProtoContract()]
  public class ProtoServerSetting : IExtensible, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    /// <summary>
    /// A new instance starts with END_OF_DAY_TIME as its key. Because the key is required, that
    /// value is written even if it was never changed.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"key", IsRequired = true)]
    public ProtoServerSettingType Key { get; set; } = ProtoServerSettingType.END_OF_DAY_TIME;

    private string __pbn__Value;
    [global::ProtoBuf.ProtoMember(2, Name=@"value", DataFormat=DataFormat.Default), DefaultValue("")]
    public string Value
    {
      get { return __pbn__Value ?? ""; }
      set { __pbn__Value = value; }
    }
    public bool ShouldSerializeValue()
    {
        return __pbn__Value != null;
    }

    public void ResetValue()
    {
        __pbn__Value = null;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
           builder.Property(Key, nameof(Key)).Property(Value, ShouldSerializeValue(), nameof(Value));
    }
  }
}
