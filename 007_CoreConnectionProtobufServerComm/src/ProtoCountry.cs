/*
 * Carries a country record as a protobuf-net message: a required numeric id and name, plus an
 * optional two-letter code whose presence is tracked apart from its value. Log hands each field to
 * the shared log builder and passes the presence flag for the optional code.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
   [global::ProtoBuf.ProtoContract()]
  public class ProtoCountry : IExtensible, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"countryId", IsRequired = true)]
    public long CountryId { get; set; }

    [global::ProtoBuf.ProtoMember(2, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default, IsRequired = true)]
    public string Name { get; set; }

    private string __pbn__CountryA2Code;
    [global::ProtoBuf.ProtoMember(3, Name=@"countryA2Code", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string CountryA2Code
    {
      get { return __pbn__CountryA2Code ?? ""; }
      set { __pbn__CountryA2Code = value; }
    }
    /// <summary>
    /// protobuf-net calls this before writing tag 3. Setting the code to "" still counts as
    /// present, so an empty string is sent, while a reset code is left off the wire.
    /// </summary>
    public bool ShouldSerializeCountryA2Code()
    {
        return __pbn__CountryA2Code != null;
    }

    public void ResetCountryA2Code()
    {
        __pbn__CountryA2Code = null;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(CountryA2Code, ShouldSerializeCountryA2Code(), nameof(CountryA2Code)).Property(CountryId, nameof(CountryId)).Property(Name, nameof(Name));
    }
  }
}
