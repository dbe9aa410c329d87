/*
 * Defines the response listing preference names in two forms: plain strings under tag 2 and
 * ProtoCIDPreferenceName entries under tag 3. Log passes both lists to the log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ProtoContract]
    public partial class ProtoCHGetPreferenceNamesRes : IExtensible, ILoggableProtoObject, IHasPayloadType
    {
        private IExtension __pbn__extensionData;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        }

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_GET_PREFERENCE_NAMES_RES)]
        public ProtoCHPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_PREFERENCE_NAMES_RES;
            set => __pbn__PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;

        public void ResetPayloadType() => __pbn__PayloadType = null;

        private ProtoCHPayloadType? __pbn__PayloadType;

        /// <summary>
        /// The list is get-only and starts empty, so it is never null. protobuf-net fills it by
        /// adding items during deserialization, and callers populate it with Add rather than by
        /// assignment.
        /// </summary>
        [ProtoMember(2, Name = @"name")]
        public List<string> Name { get; } = new List<string>();

        /// <summary>
        /// Follows the same pattern as Name. The two lists are independent, and nothing here keeps
        /// them the same length or in step.
        /// </summary>
        [ProtoMember(3, Name = @"names")]
        public List<ProtoCIDPreferenceName> Names { get; } = new List<ProtoCIDPreferenceName>();

        public void Log(IProtoLogBuilder builder)
        {
            builder.ListProperty(Name, nameof(Name))
                .ListProperty(Names, nameof(Names));
        }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;
    }
}
