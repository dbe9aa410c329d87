/*
 * Defines a response message that holds a repeated field 2 of ProtoJMFollowersChart entries after
 * the payload-type tag, which defaults to JM_GET_FOLLOWERS_CHART_RES. Log passes the whole list to
 * the builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using JetBrains.Annotations;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    [UsedImplicitly]
    public class ProtoJMGetFollowersChartRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        [ProtoMember(1, Name = @"payloadType"), DefaultValue(ProtoCHPayloadType.JM_GET_FOLLOWERS_CHART_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_GET_FOLLOWERS_CHART_RES; }
            set { __pbn__PayloadType = value; }
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// Exposes the enum tag as a raw uint for code that handles messages through
        /// IHasPayloadType without knowing their concrete type.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        [ProtoMember(2, Name = @"followersChart")]
        public List<ProtoJMFollowersChart> FollowersChart { get; } = new List<ProtoJMFollowersChart>();

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .ListProperty(FollowersChart, nameof(FollowersChart));
        }
    }
}
