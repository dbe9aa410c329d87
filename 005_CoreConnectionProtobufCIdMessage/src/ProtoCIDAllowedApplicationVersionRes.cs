/*
 * Response message returning an application version string, laid out for protobuf-net with an
 * optional payload type in field 1 and an optional version in field 2. Both fields keep a nullable
 * backing value, so an unset field differs from one set to its default.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDAllowedApplicationVersionRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private ProtoCHPayloadType? __pbn__PayloadType;
        private string __pbn__ApplicationVersion;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        #region ProtoMember definitions

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_ALLOWED_APPLICATION_VERSION_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CID_ALLOWED_APPLICATION_VERSION_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"applicationVersion")]
        [DefaultValue("")]
        public string ApplicationVersion
        {
            // Reads as empty when unset, so callers never get null; assigning null resets the
            // field.
            get => __pbn__ApplicationVersion ?? "";
            set => __pbn__ApplicationVersion = value;
        }

        public bool ShouldSerializeApplicationVersion() => __pbn__ApplicationVersion != null;
        public void ResetApplicationVersion() => __pbn__ApplicationVersion = null;

        #endregion ProtoMember definitions

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Logs the presence flag before the value, because the getter alone shows "" both for
            // an unset field and for an explicit empty string.
            protoLogger.Property(ShouldSerializeApplicationVersion(), "ShouldSerializeApplicationVersion()");
            protoLogger.Property(ApplicationVersion, nameof(ApplicationVersion));
        }
    }
}
