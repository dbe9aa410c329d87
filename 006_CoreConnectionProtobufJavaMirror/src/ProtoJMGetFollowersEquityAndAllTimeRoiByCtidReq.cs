/*
 * A request message that carries a list of ProtoCHStrategyFollowerStatus values in field 2, with a
 * payload type that defaults to JM_GET_FOLLOWERS_ALL_TIME_ROI_BY_CTID_REQ.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public class ProtoJMGetFollowersEquityAndAllTimeRoiByCtidReq : IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_FOLLOWERS_ALL_TIME_ROI_BY_CTID_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            // Reading the property never returns null, since an unset field yields the default
            // enum. ShouldSerializePayloadType stays false, so a read alone does not make
            // protobuf-net emit field 1.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_FOLLOWERS_ALL_TIME_ROI_BY_CTID_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Only Status is logged; PayloadType is not passed to the builder.
        /// </summary>
        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder.ListProperty<ProtoCHStrategyFollowerStatus>(Status, "Status");
        }
        #region Implementation of IHasPayloadType
        /// <summary>
        /// This explicit interface view casts the enum to uint, giving the same kind of number that
        /// JMMessagesMapModule.TryGetProtoTypeFor accepts.
        /// </summary>
        uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
        #endregion
    
        [ProtoMember(2, Name = @"status")]
        public List<ProtoCHStrategyFollowerStatus> Status { get; } = new List<ProtoCHStrategyFollowerStatus>();
    }
}
