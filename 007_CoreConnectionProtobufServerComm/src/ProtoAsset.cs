/*
 * Defines two protobuf-net message contracts, a currency and an asset, which are encoded by field
 * number and describe themselves to an IProtoLogBuilder through Log. Required members are plain
 * auto-properties that protobuf-net always writes. Optional members keep a nullable backing field
 * so that "never set" differs from a default value; ShouldSerializeX tells both the serializer and
 * the logger whether the field is present, and ResetX returns it to unset. Both classes keep
 * unknown fields in an extension object so they survive a read-and-write round trip.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoCurrency : IExtensible, ILoggableProtoObject
    {   
        /// <summary>
        /// Stays null until protobuf-net asks for it with createIfMissing, for example when a
        /// received message carries field numbers this class does not declare.
        /// </summary>
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Field numbers, not property names, identify members on the wire, so changing a number
        /// breaks compatibility with peers that already use it.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"currencyId")]
        public long CurrencyId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"code")]
        public string Code { get; set; }

        /// <summary>
        /// Both members are required, so they are logged without a presence flag.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(CurrencyId, "CurrencyId")
                .Property(Code, "Code");
        }
    }

    
    [ProtoContract]
    public class ProtoAsset : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private string __pbn__DisplayName;
        private bool? __pbn__Major;
        private int? __pbn__Digits;
        private string __pbn__CalendarAlias;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [ProtoMember(1, IsRequired = true, Name = @"assetId")]
        public long AssetId { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"description")]
        public string Description { get; set; }

        [ProtoMember(4, IsRequired = true, Name = @"type")]
        public ProtoAssetType Type { get; set; } = ProtoAssetType.PROTO_FOREX;

        [ProtoMember(5, IsRequired = true, Name = @"depositAsset")]
        public bool DepositAsset { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"depositable")]
        public bool Depositable { get; set; }

        [ProtoMember(7, Name = @"displayName")]
        [DefaultValue("")]
        public string DisplayName
        {
            // An unset DisplayName reads as "", so callers that must tell absent from empty check
            // ShouldSerializeDisplayName instead.
            get => __pbn__DisplayName ?? "";
            set => __pbn__DisplayName = value;
        }

        /// <summary>
        /// protobuf-net calls this by naming convention; returning false leaves field 7 out of the
        /// output.
        /// </summary>
        public bool ShouldSerializeDisplayName() => __pbn__DisplayName != null;

        public void ResetDisplayName() => __pbn__DisplayName = null;

        [ProtoMember(8, Name = @"major")]
        public bool Major
        {
            // An unset Major reads as false, the same as an explicit false; only
            // ShouldSerializeMajor separates the two.
            get => __pbn__Major ?? default;
            set => __pbn__Major = value;
        }

        public bool ShouldSerializeMajor() => __pbn__Major != null;

        public void ResetMajor() => __pbn__Major = null;

        [ProtoMember(9, Name = @"digits")]
        public int Digits
        {
            get => __pbn__Digits ?? default;
            set => __pbn__Digits = value;
        }

        public bool ShouldSerializeDigits() => __pbn__Digits != null;

        public void ResetDigits() => __pbn__Digits = null;
        
        [ProtoMember(10, Name = @"calendarAlias")]
        [DefaultValue("")]
        public string CalendarAlias
        {
            get => __pbn__CalendarAlias ?? "";
            set => __pbn__CalendarAlias = value;
        }

        public bool ShouldSerializeCalendarAlias() => __pbn__CalendarAlias != null;


        public void ResetCalendarAlias() => __pbn__CalendarAlias = null;

        public void Log(IProtoLogBuilder builder)
        {
            // Optional members pass their ShouldSerialize result, so the builder can tell an unset
            // field from one that holds its default.
            builder.Property(AssetId, "AssetId")
                .Property(CalendarAlias, ShouldSerializeCalendarAlias(), "CalendarAlias")
                .Property(Depositable, "Depositable")
                .Property(DepositAsset, "DepositAsset")
                .Property(Description, "Description")
                .Property(Digits, ShouldSerializeDigits(), "Digits")
                .Property(DisplayName, ShouldSerializeDisplayName(), "DisplayName")
                .Property(Major, ShouldSerializeMajor(), "Major")
                .Property(Name, "Name")
                .Property(Type, "Type");
        }
    }
}
