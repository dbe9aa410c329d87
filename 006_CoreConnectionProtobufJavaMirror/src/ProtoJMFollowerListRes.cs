/*
 * Defines the protobuf-net response with a list of ProtoJMFollower entries. The payload type
 * defaults to JM_FOLLOWER_LIST_RES, and the list is created with the object. Log hands that list
 * to the builder marked Sensitive, unlike the other list responses here, which use None.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract()]
	public class ProtoJMFollowerListRes : IExtensible, IHasPayloadType, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		#region PayloadType
		private ProtoCHPayloadType? __pbn__PayloadType;
		[ProtoMember(1, Name = @"payloadType")]
		[DefaultValue(ProtoCHPayloadType.JM_FOLLOWER_LIST_RES)]
		public ProtoCHPayloadType PayloadType
		{
			get { return __pbn__PayloadType ?? ProtoCHPayloadType.JM_FOLLOWER_LIST_RES; }
			set { __pbn__PayloadType = value; }
		}
		public bool ShouldSerializePayloadType() { return __pbn__PayloadType != null; }
		public void ResetPayloadType() { __pbn__PayloadType = default(ProtoCHPayloadType?); }
		#endregion

		uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

		/// <summary>
		/// The list is getter-only and starts empty. Callers add entries rather than assign a new
		/// list, and deserialization fills this same instance.
		/// </summary>
		[ProtoMember(2, Name = @"follower")]
		public List<ProtoJMFollower> Follower { get; } = new List<ProtoJMFollower>();
		public void Log(IProtoLogBuilder protoLogger)
		{
			// Passes ListPropertyOptions.Sensitive instead of None, so this list is treated
			// differently by the logger from the other list responses.
			protoLogger.ListProperty(Follower, nameof(Follower), options: ListPropertyOptions.Sensitive);
		}
	}
}
