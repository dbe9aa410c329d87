/*
 * Holds an optional lower and upper double bound for protobuf-net. Each bound is tracked by a
 * nullable backing field, so either end can be left open and is then omitted when serialized.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	[ProtoContract]
	public class ProtoDoubleRange : IExtensible, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// An unset From reads as 0.0, the same as an explicit zero. For example, a range with only
		/// To = 5.0 reads From as 0.0, but ShouldSerializeFrom is false, so only field 2 is
		/// written.
		/// </summary>
		private double? __pbn__From;

		[ProtoMember(1, IsRequired = false, Name = "from")]
		
		public double From
		{
			get { return __pbn__From ?? default(double); }
			set { __pbn__From = value; }
		}
		public bool ShouldSerializeFrom() => __pbn__From != null;
		public void ResetFrom() => __pbn__From = null;

		private double? __pbn__To;

		[ProtoMember(2, IsRequired = false, Name = "to")]
		
		public double To
		{
			get { return __pbn__To ?? default(double); }
			set { __pbn__To = value; }
		}
		public bool ShouldSerializeTo() => __pbn__To != null;
		public void ResetTo() => __pbn__To = null;
		public void Log(IProtoLogBuilder builder) => builder
				.Property(From, ShouldSerializeFrom(), "From")
				.Property(To, ShouldSerializeTo(), "To")
				;
	}
}
