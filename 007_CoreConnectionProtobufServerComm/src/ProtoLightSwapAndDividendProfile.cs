/*
 * Carries fields 1 to 3 of the full swap and dividend profile (id, name and optional description)
 * under the same field numbers, leaves out its timestamp and symbol list, and logs them through
 * IProtoLogBuilder.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLightSwapAndDividendProfile : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds any wire fields this contract does not declare; it is created only when
        /// protobuf-net requests it.
        /// </summary>
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"swapAndDividendProfileId", IsRequired = true)]
        public long SwapAndDividendProfileId { get; set; }
        [ProtoMember(2, Name = @"name", IsRequired = true)]
        public string Name { get; set; }
        /// <summary>
        /// Unset reads as ""; only ShouldSerializeDescription shows whether a value, even an empty
        /// one, was assigned.
        /// </summary>
        [ProtoMember(3, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;
        private string __pbn__Description;

        /// <summary>
        /// Only Description carries a presence flag; the two required fields are passed with value
        /// and name alone.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(
                    Description,
                    ShouldSerializeDescription(),
                    nameof(Description))
                .Property(
                    Name,
                    nameof(Name))
                .Property(
                    SwapAndDividendProfileId,
                    nameof(SwapAndDividendProfileId));
        }
    }
}
