/*
 * Response message that returns the created demo trader account as a nested
 * ProtoCHCtidTraderAccount, serialized with protobuf-net. The payload type reads as
 * CH_CREATE_DEMO_TRADER_ACCOUNT_RES when unset but is written only after it is assigned. The
 * account in field 2 is required.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
	[ProtoContract()]
	public class ProtoCHCreateDemoTraderAccountRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbnExtensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbnExtensionData, createIfMissing);
		}
		private ProtoCHPayloadType? __pbnPayloadType;

		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_CREATE_DEMO_TRADER_ACCOUNT_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get
			{
				return this.__pbnPayloadType ?? ProtoCHPayloadType.CH_CREATE_DEMO_TRADER_ACCOUNT_RES;
			}
			set
			{
				this.__pbnPayloadType = new ProtoCHPayloadType?(value);
			}
		}
		public bool ShouldSerializePayloadType()
		{
			return this.__pbnPayloadType != null;
		}
		public void ResetPayloadType()
		{
			this.__pbnPayloadType = null;
		}

		/// <summary>
		/// An auto-property with no initializer, so it stays null until it is assigned or
		/// deserialized.
		/// </summary>
		[ProtoMember(2, Name = @"ctidTraderAccount", IsRequired = true)]
		public ProtoCHCtidTraderAccount CtidTraderAccount { get; set; }

        /// <summary>
        /// Logs the nested account as a single property, leaving its rendering to the builder.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
			builder.Property(CtidTraderAccount, nameof(CtidTraderAccount));
        }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;
    }
}
