/*
 * Carries a required plant identifier and plant status. PlantStatus starts as PLANT_STATUS_FULL on
 * construction, so a new instance reports that status until it is assigned or overwritten by
 * deserialization.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract]
	public class ProtoJMPlantStatus : IExtensible, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		[ProtoMember(1, Name = "plantId", IsRequired = true)]
		public string PlantId { get; set; }

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
		}

		public void Log(IProtoLogBuilder protoLogger)
		{
			// Both members are auto-properties with no backing field, so neither is logged with a
			// presence flag.
			protoLogger.Property(PlantId, "PlantId").Property(PlantStatus, "PlantStatus");
		}

		[ProtoMember(2, Name = "plantStatus", IsRequired = true)]
		public ProtoCHPlantStatus PlantStatus { get; set; } = ProtoCHPlantStatus.PLANT_STATUS_FULL;

	}
}
