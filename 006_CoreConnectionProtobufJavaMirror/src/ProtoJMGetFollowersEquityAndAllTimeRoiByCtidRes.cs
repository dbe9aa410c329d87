/*
 * A response message holding a list of ProtoJMTraderEquityAndAllTimeRoi items in field 2, exposed
 * as TraderAllTimeTWRoi. It uses the same nullable payload-type pattern, defaulting to
 * JM_GET_FOLLOWERS_ALL_TIME_ROI_BY_CTID_RES.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract()]
    public class ProtoJMGetFollowersEquityAndAllTimeRoiByCtidRes : IExtensible, Core.Connection.Protobuf.Common.ILoggableProtoObject, Core.Connection.Protobuf.Common.IHasPayloadType
    {
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        private IExtension __pbn__extensionData;

        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCHPayloadType.JM_GET_FOLLOWERS_ALL_TIME_ROI_BY_CTID_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // Setting PayloadType, even to its default value, stores it and makes
            // ShouldSerializePayloadType true, so field 1 is then written. ResetPayloadType clears
            // it again.
            get => __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_FOLLOWERS_ALL_TIME_ROI_BY_CTID_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        public void Log(Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            // Logs the whole list; PayloadType is left out of the log output.
            builder.ListProperty<ProtoJMTraderEquityAndAllTimeRoi>(TraderAllTimeTWRoi, "TraderAllTimeTWRoi");
        }
        #region Implementation of IHasPayloadType
        uint Core.Connection.Protobuf.Common.IHasPayloadType.PayloadType => (uint)PayloadType;
        #endregion
    
        /// <summary>
        /// Created empty and getter-only, so callers add items to it rather than assigning a new
        /// list. An empty list writes nothing for field 2.
        /// </summary>
        [ProtoMember(2, Name = @"traderAllTimeTWRoi")]
        public List<ProtoJMTraderEquityAndAllTimeRoi> TraderAllTimeTWRoi { get; } = new List<ProtoJMTraderEquityAndAllTimeRoi>();
    }
}
