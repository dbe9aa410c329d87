/*
 * Defines the protobuf-net event message that carries an updated KYC record in the required Data
 * member. UserId and PlantId remain mapped to tags 3 and 4 as optional nullable-backed fields,
 * written only after assignment. The payload type defaults to CID_CTID_KYC_UPDATE_EVENT and is
 * exposed as a uint through IHasPayloadType.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract()]
    public class ProtoCIDCtidKycUpdateEvent : ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private ProtoBuf.IExtension __pbn__extensionData;
        [ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoCHPayloadType.CID_CTID_KYC_UPDATE_EVENT)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.CID_CTID_KYC_UPDATE_EVENT; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Required member with no default, so it is null until assigned.
        /// </summary>
        [ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name = @"data")]
        public Core.Connection.Protobuf.CId.Messages.ProtoCIDCtidKyc Data { get; set; }

        /// <summary>
        /// System.Obsolete makes the compiler warn wherever this property is used. The attribute
        /// does not change serialization: the field is still read and written under tag 3.
        /// </summary>
        [System.Obsolete]
        [ProtoBuf.ProtoMemberAttribute(3, Name = @"userId")]
        public long UserId
        {
            // When unset, this reads as 0. ShouldSerializeUserId reports whether it was actually
            // assigned.
            get { return __pbn__UserId.GetValueOrDefault(); }
            set { __pbn__UserId = value; }
        }
        public bool ShouldSerializeUserId() => __pbn__UserId != null;
        public void ResetUserId() => __pbn__UserId = null;
        private long? __pbn__UserId;

        /// <summary>
        /// Also marked obsolete but still mapped to tag 4. It reads as an empty string when unset.
        /// </summary>
        [System.Obsolete]
        [ProtoBuf.ProtoMemberAttribute(4, Name = @"plantId")]
        [System.ComponentModel.DefaultValue("")]
        public string PlantId
        {
            get { return __pbn__PlantId ?? ""; }
            set { __pbn__PlantId = value; }
        }
        public bool ShouldSerializePlantId() => __pbn__PlantId != null;
        public void ResetPlantId() => __pbn__PlantId = null;
        private string __pbn__PlantId;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) 
        {
            return ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only Data is logged; the obsolete UserId and PlantId are not.
            protoLogger.Property(this.Data, "Data");
        }
    }
}
