/*
 * Describes a manager for protobuf-net: a required id, login, email and name, an optional array of
 * group ids, and a list of permission messages. Log passes each of them to a log builder, with
 * Email going through SecureProperty.
 */
using Core.Connection.Protobuf.Common;
using System.Collections.Generic;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract]
	public class ProtoCHManager : IExtensible, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		[ProtoMember(1, IsRequired = true, Name = "managerId")]
		
		public long ManagerId { get; set; }

		[ProtoMember(2, IsRequired = true, Name = "login")]
		
		public long Login { get; set; }

		/// <summary>
		/// An array with no initializer, so it stays null unless it is assigned or filled during
		/// deserialization.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = "group")]
		
		public long[] Group { get; set; }

		[ProtoMember(4, IsRequired = true, Name = "email")]
		
		public string Email { get; set; }

		[ProtoMember(5, IsRequired = true, Name = "name")]
		
		public string Name { get; set; }

		/// <summary>
		/// Getter-only and created together with the object, so it is never null. Deserialization
		/// appends received permissions to this same list rather than replacing it.
		/// </summary>
		[ProtoMember(6, IsRequired = false, Name = "permission")]
		
		public List<ProtoCHManagerPermission> Permission { get; } = new List<ProtoCHManagerPermission>();

		public void Log(IProtoLogBuilder protoLogger) => protoLogger
				.SecureProperty(Email, "Email")
				.ListProperty(Group, "Group", ListPropertyOptions.Short)
				.Property(Login, "Login")
				.Property(ManagerId, "ManagerId")
				.Property(Name, "Name")
				.ListProperty(Permission, "Permission", ListPropertyOptions.Short)
				;
	}
}
