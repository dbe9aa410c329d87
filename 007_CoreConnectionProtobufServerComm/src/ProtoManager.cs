/*
 * Carries a manager account as a protobuf-net message. It has a required id, login, enabled flag,
 * email and name, plus optional strings and a timestamp, packed id arrays and two repeated lists.
 * Optional scalars follow the nullable-backing pattern with ShouldSerialize and Reset methods. Log
 * reports members alphabetically, using ListProperty for the collections and separate builder
 * methods for Email and the timestamp.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
  [global::ProtoBuf.ProtoContract()]
  public class ProtoManager : IExtensible, ILoggableProtoObject
  {
    private IExtension __pbn__extensionData;
    [global::ProtoBuf.ProtoMember(1, Name=@"managerId", IsRequired = true)]
    public long ManagerId { get; set; }

    [global::ProtoBuf.ProtoMember(2, Name=@"login", IsRequired = true)]
    public long Login { get; set; }

    [global::ProtoBuf.ProtoMember(3, Name=@"enabled", IsRequired = true)]
    public bool Enabled { get; set; }

    /// <summary>
    /// The list is created once and has no setter. protobuf-net adds decoded permission entries to
    /// this instance, so deserializing into an existing object appends to the list instead of
    /// replacing it.
    /// </summary>
    private readonly System.Collections.Generic.List<ProtoManagerPermission> _permission = new System.Collections.Generic.List<ProtoManagerPermission>();
    [global::ProtoBuf.ProtoMember(9, Name=@"permission", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ProtoManagerPermission> Permission => _permission;

    /// <summary>
    /// IsPacked writes all group ids as one length-delimited block under tag 4, not one tag per
    /// element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsPacked = true, Name=@"group")]
    public long[] Group { get; set; }

    [global::ProtoBuf.ProtoMember(5, Name=@"email", DataFormat = global::ProtoBuf.DataFormat.Default, IsRequired = true)]
    public string Email { get; set; }

    [global::ProtoBuf.ProtoMember(6, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default, IsRequired = true)]
    public string Name { get; set; }

    /// <summary>
    /// An unset hash reads as "" and is left off the wire. Log does not include PasswordHash.
    /// </summary>
    private string __pbn__PasswordHash;
    [global::ProtoBuf.ProtoMember(7, Name=@"passwordHash", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
    public string PasswordHash
    {
      get { return __pbn__PasswordHash ?? ""; }
      set { __pbn__PasswordHash = value; }
    }
    public bool ShouldSerializePasswordHash()
    {
        return __pbn__PasswordHash != null;
    }

    public void ResetPasswordHash()
    {
        __pbn__PasswordHash = null;
    }

    /// <summary>
    /// When unset, the getter returns 0 and ShouldSerializeUtcLastUpdateTimestamp returns false. So
    /// a 0 from the getter does not by itself mean the sender sent 0.
    /// </summary>
    private long? __pbn__UtcLastUpdateTimestamp;
    [global::ProtoBuf.ProtoMember(8, Name=@"utcLastUpdateTimestamp")]
    public long UtcLastUpdateTimestamp
    {
      get { return __pbn__UtcLastUpdateTimestamp ?? default(long); }
      set { __pbn__UtcLastUpdateTimestamp = value; }
    }
    public bool ShouldSerializeUtcLastUpdateTimestamp()
    {
        return __pbn__UtcLastUpdateTimestamp != null;
    }

    public void ResetUtcLastUpdateTimestamp()
    {
        __pbn__UtcLastUpdateTimestamp = null;
    }

    /// <summary>
    /// The field is still part of the contract as tag 10 and is still logged. The Obsolete
    /// attribute affects C# callers, not the wire format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsPacked = true, Name=@"priceStream"), System.Obsolete]
    public long[] PriceStream { get; set; }

    private bool? __pbn__Deleted;
    [global::ProtoBuf.ProtoMember(11, Name=@"deleted")]
    public bool Deleted
    {
      get { return __pbn__Deleted ?? default(bool); }
      set { __pbn__Deleted = value; }
    }
    public bool ShouldSerializeDeleted()
    {
        return __pbn__Deleted != null;
    }

    public void ResetDeleted()
    {
        __pbn__Deleted = null;
    }

    [global::ProtoBuf.ProtoMember(12, IsPacked = true, Name=@"regionId")]
    public long[] RegionId { get; set; }

    [global::ProtoBuf.ProtoMember(13, IsPacked = true, Name=@"manager")]
    public long[] Manager { get; set; }

    [global::ProtoBuf.ProtoMember(14, IsPacked = true, Name=@"specificGroupId")]
    public long[] SpecificGroupId { get; set; }

    /// <summary>
    /// Like Permission, this is a get-only list that protobuf-net fills by appending. Each string
    /// travels as its own tag 16 entry.
    /// </summary>
    private readonly System.Collections.Generic.List<string> _disabledBrokerName = new System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(16, Name=@"disabledBrokerName")]
    public List<string> DisabledBrokerName => _disabledBrokerName;

    /// <summary>
    /// GroupMask has tag 15 even though it is declared after tag 16. The wire order follows tag
    /// numbers, not declaration order.
    /// </summary>
    private string __pbn__GroupMask;
    [global::ProtoBuf.ProtoMember(15, Name=@"groupMask"), DefaultValue("")]
    public string GroupMask
    {
      get { return __pbn__GroupMask ?? ""; }
      set { __pbn__GroupMask = value; }
    }
    public bool ShouldSerializeGroupMask()
    {
        return __pbn__GroupMask != null;
    }

    public void ResetGroupMask()
    {
        __pbn__GroupMask = null;
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

    public void Log(IProtoLogBuilder builder)
    {
        builder.Property(Deleted, ShouldSerializeDeleted(), nameof(Deleted)).ListProperty(DisabledBrokerName, nameof(DisabledBrokerName)).SecureProperty(Email, nameof(Email)).Property(Enabled, nameof(Enabled)).ListProperty(Group, nameof(Group)).Property(GroupMask, ShouldSerializeGroupMask(), nameof(GroupMask)).Property(Login, nameof(Login)).ListProperty(Manager, nameof(Manager)).Property(ManagerId, nameof(ManagerId)).Property(Name, nameof(Name)).ListProperty(Permission, nameof(Permission)).ListProperty(PriceStream, nameof(PriceStream)).ListProperty(RegionId, nameof(RegionId)).ListProperty(SpecificGroupId, nameof(SpecificGroupId)).TimestampProperty(UtcLastUpdateTimestamp, ShouldSerializeUtcLastUpdateTimestamp(), nameof(UtcLastUpdateTimestamp));
    }
  }
}
