/*
 * Defines a protobuf-net request for a follower list that carries only its payload type, which
 * defaults to JM_FOLLOWER_LIST_REQ. It implements ILoggableProtoObject, but its Log method adds no
 * properties.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using ProtoBuf.Meta;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoJMFollowerListReq : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.JM_FOLLOWER_LIST_REQ)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_FOLLOWER_LIST_REQ; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

		/// <summary>
		/// Leaves the builder untouched, so logging this message records none of its fields, not
		/// even the payload type.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
		{
		}
	}
}
