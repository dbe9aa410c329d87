/*
 * Request message with one required application id, laid out for protobuf-net. Field 1 names the
 * message kind and falls back to the request constant when unset; unknown wire fields are kept in
 * the extension object.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDAllowedApplicationVersionReq : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Null means never set: the getter then returns the request constant and
        /// ShouldSerializePayloadType reports false, so the field can be omitted.
        /// </summary>
        private ProtoCHPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_ALLOWED_APPLICATION_VERSION_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_ALLOWED_APPLICATION_VERSION_REQ;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"applicationId", IsRequired = true)]
        public string ApplicationId { get; set; }

        #endregion ProtoMember definitions

        /// <summary>
        /// Exposes the enum as its numeric value to code that works through IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(ApplicationId, nameof(ApplicationId));
        }
    }
}
