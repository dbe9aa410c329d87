/*
 * Defines a protobuf-net request for a maximum ROI value that carries nothing but its payload
 * type. Unlike the other messages here, it does not implement ILoggableProtoObject and has no Log
 * method.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoCHGetMaxRoiReq : IExtensible, IHasPayloadType
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.CH_GET_MAX_ROI_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			// With nothing set, the serialized message is empty, because
			// ShouldSerializePayloadType is false. The reader still sees CH_GET_MAX_ROI_REQ
			// through this fallback.
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_MAX_ROI_REQ; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion


		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

	}
}
