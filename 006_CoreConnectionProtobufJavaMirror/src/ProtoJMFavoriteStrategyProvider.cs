/*
 * Protobuf-net message naming a favourite strategy provider by id and name, with a live flag. All
 * three fields are required, so each is written even when it holds its default, and Log passes all
 * three to the shared log builder in one chain.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [ProtoContract]
    public class ProtoJMFavoriteStrategyProvider : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Keeps wire fields that match no member here, so they survive a read and re-write; it is
        /// allocated only when asked for with createIfMissing.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"strategyProviderId")]
        public long StrategyProviderId { get; set; }
        [ProtoMember(2, IsRequired = true, Name = @"strategyProviderName")]
        public string StrategyProviderName { get; set; }
        [ProtoMember(3, IsRequired = true, Name = @"live")]
        public bool Live { get; set; }

        public void Log(IProtoLogBuilder builder)
        {
            builder.Property(Live, nameof(Live))
                .Property(StrategyProviderId, nameof(StrategyProviderId))
                .Property(StrategyProviderName, nameof(StrategyProviderName));
        }
    }
}
