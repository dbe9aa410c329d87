/*
 * Carries a required profile, trader login and id arrays, an optional short-link id and an
 * optional color as a protobuf-net contract, and writes profile, color, short-link id and logins
 * to an IProtoLogBuilder. Each optional scalar keeps a nullable backing field whose null state
 * drives both its ShouldSerialize method and the presence flag given to the logger.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDCtid : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields that match no member here; Extensible creates it on demand so they can
        /// be written back out.
        /// </summary>
        private IExtension _extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"profile")]
        public ProtoCHCtidProfile Profile { get; set; }
        [ProtoMember(2, Name = @"traderLogin")]
        public long[] TraderLogin { get; set; }

        /// <summary>
        /// Null means never set: the getter reads 0 and ShouldSerializeShortLinkId is false,
        /// whereas an explicit 0 makes it true and gets written.
        /// </summary>
        private long? _shortLinkId;
        [ProtoMember(3, Name = @"shortLinkId")]
        public long ShortLinkId
        {
            get => _shortLinkId ?? default(long);
            set => _shortLinkId = value;
        }
        public bool ShouldSerializeShortLinkId() => _shortLinkId != null;
        public void ResetShortLinkId() => _shortLinkId = null;

        /// <summary>
        /// Unset reads as "" and is skipped; assigning "" explicitly makes ShouldSerializeColor
        /// true.
        /// </summary>
        private string _color;
        [ProtoMember(4, Name = @"color")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Color
        {
            get => _color ?? "";
            set => _color = value;
        }
        public bool ShouldSerializeColor() => _color != null;
        public void ResetColor() => _color = null;

        [ProtoMember(6, Name = @"traderId")]
        public long[] TraderId { get; set; }

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger
                .Property(Profile, nameof(Profile))
                .Property(Color, ShouldSerializeColor(), nameof(Color))
                .Property(ShortLinkId, ShouldSerializeShortLinkId(), nameof(ShortLinkId))
                .ListProperty<long>(TraderLogin, nameof(TraderLogin), ListPropertyOptions.None);
        }
    }
}
