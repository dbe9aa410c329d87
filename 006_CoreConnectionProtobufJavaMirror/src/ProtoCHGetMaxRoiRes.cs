/*
 * Defines the protobuf-net response to the maximum ROI request. It holds one required double
 * beside the payload type, which defaults to CH_GET_MAX_ROI_RES, and Log reports that value.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoCHGetMaxRoiRes : IExtensible, ILoggableProtoObject, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_GET_MAX_ROI_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_MAX_ROI_RES; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion

		/// <summary>
		/// Required, so protobuf-net writes it even when it is 0.0. A reader cannot tell an unset
		/// value from a real zero.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"roi")]
		public double Roi { get; set; }

		public void Log(IProtoLogBuilder builder)
		{
			builder
			.Property(Roi, nameof(Roi))
			;

		}

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

	}
}
