/*
 * Holds one message of per-symbol trading statistics, mostly as paired Long and Short figures, and
 * maps each property to a protobuf field number through protobuf-net attributes. SymbolId and Date
 * are always written. Every other field has a nullable backing value, so the serializer can tell
 * "never set" from "set to zero" by calling the matching ShouldSerialize method, while the public
 * getter hides that difference by returning the type's default. The Reset methods put a field back
 * into the unset state. Log passes every property, with its presence flag where it has one, to a
 * log builder, and fields this class does not declare are kept in the extension object so they
 * survive a read-then-write round trip.
 */
using System;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
	/// <summary>
	/// The numbers in the ProtoMember attributes define the wire layout, not the property names or
	/// their order. Changing a number, or reusing a number for a different meaning, breaks
	/// compatibility with data and peers that already use this layout. Numbers 7 and 8 are not
	/// assigned in this class.
	/// </summary>
	[ProtoContract()]
	public class ProtoJMTraderStatistics : IExtensible, ILoggableProtoObject, IProtoMoneyDigits
	{

		/// <summary>
		/// Stores the fields whose numbers this class does not declare. It stays null until
		/// protobuf-net asks for it with createIfMissing set.
		/// </summary>
		private IExtension __pbn__extensionData;
		/// <summary>
		/// Implemented explicitly, so the extension object is reachable only through the
		/// IExtensible interface. Extensible.GetExtensionObject allocates into the ref field on
		/// first demand when createIfMissing is true; when it is false and nothing has been stored,
		/// the result may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
		}

		/// <summary>
		/// IsRequired makes protobuf-net write this field on every serialization, even when its
		/// value is 0. That is why it has a plain auto-property with no nullable backing field and
		/// no ShouldSerialize or Reset pair. TwosComplement encodes the long as a plain varint, so
		/// any negative value costs ten bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = "symbolId", DataFormat = DataFormat.TwosComplement)]
		public long SymbolId { get; set; }

		/// <summary>
		/// Required and always written, like SymbolId. Log hands it to TimestampProperty rather
		/// than Property, so the builder gets this number marked as a timestamp instead of a plain
		/// value.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = "date", DataFormat = DataFormat.TwosComplement)]
		public long Date { get; set; }

		/// <summary>
		/// Null means the field was never assigned or was reset. Every optional property from here
		/// on follows this same backing-field, getter, ShouldSerialize and Reset pattern, differing
		/// only in type, default and field number.
		/// </summary>
		private long? __pbn__PositiveNetProfitLong;
		[ProtoMember(3, IsRequired = false, Name = "positiveNetProfitLong", DataFormat = DataFormat.TwosComplement)]
		public long PositiveNetProfitLong
		{
			// An unset field reads as 0. A caller therefore cannot tell an absent field from an
			// explicit zero through this getter alone; ShouldSerializePositiveNetProfitLong
			// answers that.
			get
			{
				return this.__pbn__PositiveNetProfitLong ?? 0L;
			}
			// Any assignment marks the field present, including 0. Example: on a new instance this
			// reads 0 and field 3 is not written. After setting it to 0 it still reads 0, but
			// field 3 is now written with value 0.
			set
			{
				this.__pbn__PositiveNetProfitLong = value;
			}
		}
		/// <summary>
		/// protobuf-net finds this method through its name, ShouldSerialize followed by the
		/// property name, and leaves field 3 out of the output when it returns false. Log passes
		/// the same result as the presence flag.
		/// </summary>
		public bool ShouldSerializePositiveNetProfitLong()
		{
			return this.__pbn__PositiveNetProfitLong != null;
		}
		/// <summary>
		/// After this call the getter reads 0 again and ShouldSerializePositiveNetProfitLong
		/// returns false, so the field is left out of the next serialization.
		/// </summary>
		public void ResetPositiveNetProfitLong()
		{
			this.__pbn__PositiveNetProfitLong = null;
		}

		private long? __pbn__NegativeNetProfitLong;
		[ProtoMember(4, IsRequired = false, Name = "negativeNetProfitLong", DataFormat = DataFormat.TwosComplement)]
		public long NegativeNetProfitLong
		{
			get
			{
				return this.__pbn__NegativeNetProfitLong ?? 0L;
			}
			set
			{
				this.__pbn__NegativeNetProfitLong = value;
			}
		}
		public bool ShouldSerializeNegativeNetProfitLong()
		{
			return this.__pbn__NegativeNetProfitLong != null;
		}
		public void ResetNegativeNetProfitLong()
		{
			this.__pbn__NegativeNetProfitLong = null;
		}

		/// <summary>
		/// Fields 3 and 4 hold the Long variants and fields 5 and 6 the Short variants. From here
		/// through field 44, each measure has a Long and a Short property, and each has its own
		/// presence flag. One side can therefore be sent without the other.
		/// </summary>
		private long? __pbn__PositiveNetProfitShort;
		[ProtoMember(5, IsRequired = false, Name = "positiveNetProfitShort", DataFormat = DataFormat.TwosComplement)]
		public long PositiveNetProfitShort
		{
			get
			{
				return this.__pbn__PositiveNetProfitShort ?? 0L;
			}
			set
			{
				this.__pbn__PositiveNetProfitShort = value;
			}
		}
		public bool ShouldSerializePositiveNetProfitShort()
		{
			return this.__pbn__PositiveNetProfitShort != null;
		}
		public void ResetPositiveNetProfitShort()
		{
			this.__pbn__PositiveNetProfitShort = null;
		}

		private long? __pbn__NegativeNetProfitShort;
		[ProtoMember(6, IsRequired = false, Name = "negativeNetProfitShort", DataFormat = DataFormat.TwosComplement)]
		public long NegativeNetProfitShort
		{
			get
			{
				return this.__pbn__NegativeNetProfitShort ?? 0L;
			}
			set
			{
				this.__pbn__NegativeNetProfitShort = value;
			}
		}
		public bool ShouldSerializeNegativeNetProfitShort()
		{
			return this.__pbn__NegativeNetProfitShort != null;
		}
		public void ResetNegativeNetProfitShort()
		{
			this.__pbn__NegativeNetProfitShort = null;
		}

		/// <summary>
		/// Commission figures are doubles, while the net and gross profit figures are longs.
		/// FixedSize on a double produces the eight-byte protobuf double encoding, so fields 9 and
		/// 10 take the same space on the wire whatever their value.
		/// </summary>
		private double? __pbn__CommissionLong;
		[ProtoMember(9, IsRequired = false, Name = "commissionLong", DataFormat = DataFormat.FixedSize)]
		public double CommissionLong
		{
			get
			{
				return this.__pbn__CommissionLong ?? 0.0D;
			}
			set
			{
				this.__pbn__CommissionLong = value;
			}
		}
		public bool ShouldSerializeCommissionLong()
		{
			return this.__pbn__CommissionLong != null;
		}
		/// <summary>
		/// Clearing is different from assigning 0.0. After this call field 9 is omitted, whereas
		/// assigning 0.0 keeps the field present and writes it.
		/// </summary>
		public void ResetCommissionLong()
		{
			this.__pbn__CommissionLong = null;
		}

		private double? __pbn__CommissionShort;
		[ProtoMember(10, IsRequired = false, Name = "commissionShort", DataFormat = DataFormat.FixedSize)]
		public double CommissionShort
		{
			get
			{
				return this.__pbn__CommissionShort ?? 0.0D;
			}
			set
			{
				this.__pbn__CommissionShort = value;
			}
		}
		public bool ShouldSerializeCommissionShort()
		{
			return this.__pbn__CommissionShort != null;
		}
		public void ResetCommissionShort()
		{
			this.__pbn__CommissionShort = null;
		}

		/// <summary>
		/// A count left unset reads as 0, just as an explicit count of zero does. Only
		/// ShouldSerializeWinningTradesLong distinguishes the two.
		/// </summary>
		private long? __pbn__WinningTradesLong;
		[ProtoMember(11, IsRequired = false, Name = "winningTradesLong", DataFormat = DataFormat.TwosComplement)]
		public long WinningTradesLong
		{
			get
			{
				return this.__pbn__WinningTradesLong ?? 0L;
			}
			set
			{
				this.__pbn__WinningTradesLong = value;
			}
		}
		public bool ShouldSerializeWinningTradesLong()
		{
			return this.__pbn__WinningTradesLong != null;
		}
		public void ResetWinningTradesLong()
		{
			this.__pbn__WinningTradesLong = null;
		}

		private long? __pbn__WinningTradesShort;
		[ProtoMember(12, IsRequired = false, Name = "winningTradesShort", DataFormat = DataFormat.TwosComplement)]
		public long WinningTradesShort
		{
			get
			{
				return this.__pbn__WinningTradesShort ?? 0L;
			}
			set
			{
				this.__pbn__WinningTradesShort = value;
			}
		}
		public bool ShouldSerializeWinningTradesShort()
		{
			return this.__pbn__WinningTradesShort != null;
		}
		public void ResetWinningTradesShort()
		{
			this.__pbn__WinningTradesShort = null;
		}

		/// <summary>
		/// Each value is stored as given. Nothing in this class derives it from the trade counts or
		/// profit totals, or checks it against them.
		/// </summary>
		private long? __pbn__LargestWinningTradeLong;
		[ProtoMember(13, IsRequired = false, Name = "largestWinningTradeLong", DataFormat = DataFormat.TwosComplement)]
		public long LargestWinningTradeLong
		{
			get
			{
				return this.__pbn__LargestWinningTradeLong ?? 0L;
			}
			set
			{
				this.__pbn__LargestWinningTradeLong = value;
			}
		}
		public bool ShouldSerializeLargestWinningTradeLong()
		{
			return this.__pbn__LargestWinningTradeLong != null;
		}
		public void ResetLargestWinningTradeLong()
		{
			this.__pbn__LargestWinningTradeLong = null;
		}

		private long? __pbn__LargestWinningTradeShort;
		[ProtoMember(14, IsRequired = false, Name = "largestWinningTradeShort", DataFormat = DataFormat.TwosComplement)]
		public long LargestWinningTradeShort
		{
			get
			{
				return this.__pbn__LargestWinningTradeShort ?? 0L;
			}
			set
			{
				this.__pbn__LargestWinningTradeShort = value;
			}
		}
		public bool ShouldSerializeLargestWinningTradeShort()
		{
			return this.__pbn__LargestWinningTradeShort != null;
		}
		public void ResetLargestWinningTradeShort()
		{
			this.__pbn__LargestWinningTradeShort = null;
		}

		/// <summary>
		/// Losing-trade counts at fields 15 and 16 mirror the winning-trade counts at 11 and 12.
		/// Their encoding is the same, and they are likewise not checked against each other.
		/// </summary>
		private long? __pbn__LosingTradesLong;
		[ProtoMember(15, IsRequired = false, Name = "losingTradesLong", DataFormat = DataFormat.TwosComplement)]
		public long LosingTradesLong
		{
			get
			{
				return this.__pbn__LosingTradesLong ?? 0L;
			}
			set
			{
				this.__pbn__LosingTradesLong = value;
			}
		}
		public bool ShouldSerializeLosingTradesLong()
		{
			return this.__pbn__LosingTradesLong != null;
		}
		public void ResetLosingTradesLong()
		{
			this.__pbn__LosingTradesLong = null;
		}

		private long? __pbn__LosingTradesShort;
		[ProtoMember(16, IsRequired = false, Name = "losingTradesShort", DataFormat = DataFormat.TwosComplement)]
		public long LosingTradesShort
		{
			get
			{
				return this.__pbn__LosingTradesShort ?? 0L;
			}
			set
			{
				this.__pbn__LosingTradesShort = value;
			}
		}
		public bool ShouldSerializeLosingTradesShort()
		{
			return this.__pbn__LosingTradesShort != null;
		}
		public void ResetLosingTradesShort()
		{
			this.__pbn__LosingTradesShort = null;
		}

		private long? __pbn__LargestLosingTradeLong;
		[ProtoMember(17, IsRequired = false, Name = "largestLosingTradeLong", DataFormat = DataFormat.TwosComplement)]
		public long LargestLosingTradeLong
		{
			get
			{
				return this.__pbn__LargestLosingTradeLong ?? 0L;
			}
			set
			{
				this.__pbn__LargestLosingTradeLong = value;
			}
		}
		public bool ShouldSerializeLargestLosingTradeLong()
		{
			return this.__pbn__LargestLosingTradeLong != null;
		}
		public void ResetLargestLosingTradeLong()
		{
			this.__pbn__LargestLosingTradeLong = null;
		}

		private long? __pbn__LargestLosingTradeShort;
		[ProtoMember(18, IsRequired = false, Name = "largestLosingTradeShort", DataFormat = DataFormat.TwosComplement)]
		public long LargestLosingTradeShort
		{
			get
			{
				return this.__pbn__LargestLosingTradeShort ?? 0L;
			}
			set
			{
				this.__pbn__LargestLosingTradeShort = value;
			}
		}
		public bool ShouldSerializeLargestLosingTradeShort()
		{
			return this.__pbn__LargestLosingTradeShort != null;
		}
		public void ResetLargestLosingTradeShort()
		{
			this.__pbn__LargestLosingTradeShort = null;
		}

		/// <summary>
		/// Marked Obsolete, so code that uses the property gets a compiler warning. It is still a
		/// ProtoMember, however: field 19 is read from the wire, and it is written whenever it is
		/// set. Leaving IsRequired out behaves the same as IsRequired = false.
		/// </summary>
		private double? __pbn__VarianceLong;
		[ProtoMember(19, Name = "varianceLong", DataFormat = DataFormat.FixedSize), Obsolete]
		public double VarianceLong
		{
			get
			{
				return this.__pbn__VarianceLong ?? 0.0D;
			}
			set
			{
				this.__pbn__VarianceLong = value;
			}
		}
		public bool ShouldSerializeVarianceLong()
		{
			return this.__pbn__VarianceLong != null;
		}
		public void ResetVarianceLong()
		{
			this.__pbn__VarianceLong = null;
		}

		private double? __pbn__VarianceShort;
		[ProtoMember(20, Name = "varianceShort", DataFormat = DataFormat.FixedSize), Obsolete]
		public double VarianceShort
		{
			get
			{
				return this.__pbn__VarianceShort ?? 0.0D;
			}
			set
			{
				this.__pbn__VarianceShort = value;
			}
		}
		public bool ShouldSerializeVarianceShort()
		{
			return this.__pbn__VarianceShort != null;
		}
		public void ResetVarianceShort()
		{
			this.__pbn__VarianceShort = null;
		}

		/// <summary>
		/// Fields 19 to 22 have no link in this class to Variance and VarianceNegative at fields 48
		/// and 49. Each of these fields is stored and sent separately, so setting one does not
		/// update another.
		/// </summary>
		private double? __pbn__VarianceNegativeLong;
		[ProtoMember(21, Name = "varianceNegativeLong", DataFormat = DataFormat.FixedSize), Obsolete]
		public double VarianceNegativeLong
		{
			get
			{
				return this.__pbn__VarianceNegativeLong ?? 0.0D;
			}
			set
			{
				this.__pbn__VarianceNegativeLong = value;
			}
		}
		public bool ShouldSerializeVarianceNegativeLong()
		{
			return this.__pbn__VarianceNegativeLong != null;
		}
		public void ResetVarianceNegativeLong()
		{
			this.__pbn__VarianceNegativeLong = null;
		}

		private double? __pbn__VarianceNegativeShort;
		[ProtoMember(22, Name = "varianceNegativeShort", DataFormat = DataFormat.FixedSize), Obsolete]
		public double VarianceNegativeShort
		{
			get
			{
				return this.__pbn__VarianceNegativeShort ?? 0.0D;
			}
			set
			{
				this.__pbn__VarianceNegativeShort = value;
			}
		}
		public bool ShouldSerializeVarianceNegativeShort()
		{
			return this.__pbn__VarianceNegativeShort != null;
		}
		public void ResetVarianceNegativeShort()
		{
			this.__pbn__VarianceNegativeShort = null;
		}

		/// <summary>
		/// Pip totals are doubles. No pip scaling is applied here, although PipPosition is carried
		/// in the same message at field 46.
		/// </summary>
		private double? __pbn__TotalPipsWonLong;
		[ProtoMember(23, IsRequired = false, Name = "totalPipsWonLong", DataFormat = DataFormat.FixedSize)]
		public double TotalPipsWonLong
		{
			get
			{
				return this.__pbn__TotalPipsWonLong ?? 0.0D;
			}
			set
			{
				this.__pbn__TotalPipsWonLong = value;
			}
		}
		public bool ShouldSerializeTotalPipsWonLong()
		{
			return this.__pbn__TotalPipsWonLong != null;
		}
		public void ResetTotalPipsWonLong()
		{
			this.__pbn__TotalPipsWonLong = null;
		}

		private double? __pbn__TotalPipsWonShort;
		[ProtoMember(24, IsRequired = false, Name = "totalPipsWonShort", DataFormat = DataFormat.FixedSize)]
		public double TotalPipsWonShort
		{
			get
			{
				return this.__pbn__TotalPipsWonShort ?? 0.0D;
			}
			set
			{
				this.__pbn__TotalPipsWonShort = value;
			}
		}
		public bool ShouldSerializeTotalPipsWonShort()
		{
			return this.__pbn__TotalPipsWonShort != null;
		}
		public void ResetTotalPipsWonShort()
		{
			this.__pbn__TotalPipsWonShort = null;
		}

		/// <summary>
		/// Stored as a double, so the average can hold a fractional value. No unit is enforced by
		/// this class.
		/// </summary>
		private double? __pbn__AverageTradeDurationLong;
		[ProtoMember(25, IsRequired = false, Name = "averageTradeDurationLong", DataFormat = DataFormat.FixedSize)]
		public double AverageTradeDurationLong
		{
			get
			{
				return this.__pbn__AverageTradeDurationLong ?? 0.0D;
			}
			set
			{
				this.__pbn__AverageTradeDurationLong = value;
			}
		}
		public bool ShouldSerializeAverageTradeDurationLong()
		{
			return this.__pbn__AverageTradeDurationLong != null;
		}
		public void ResetAverageTradeDurationLong()
		{
			this.__pbn__AverageTradeDurationLong = null;
		}

		private double? __pbn__AverageTradeDurationShort;
		[ProtoMember(26, IsRequired = false, Name = "averageTradeDurationShort", DataFormat = DataFormat.FixedSize)]
		public double AverageTradeDurationShort
		{
			get
			{
				return this.__pbn__AverageTradeDurationShort ?? 0.0D;
			}
			set
			{
				this.__pbn__AverageTradeDurationShort = value;
			}
		}
		public bool ShouldSerializeAverageTradeDurationShort()
		{
			return this.__pbn__AverageTradeDurationShort != null;
		}
		public void ResetAverageTradeDurationShort()
		{
			this.__pbn__AverageTradeDurationShort = null;
		}

		/// <summary>
		/// Volume is a double with its own presence flag. An unset volume reads 0.0, exactly like a
		/// side with no traded volume.
		/// </summary>
		private double? __pbn__UsdVolumeTradedLong;
		[ProtoMember(27, IsRequired = false, Name = "usdVolumeTradedLong", DataFormat = DataFormat.FixedSize)]
		public double UsdVolumeTradedLong
		{
			get
			{
				return this.__pbn__UsdVolumeTradedLong ?? 0.0D;
			}
			set
			{
				this.__pbn__UsdVolumeTradedLong = value;
			}
		}
		public bool ShouldSerializeUsdVolumeTradedLong()
		{
			return this.__pbn__UsdVolumeTradedLong != null;
		}
		public void ResetUsdVolumeTradedLong()
		{
			this.__pbn__UsdVolumeTradedLong = null;
		}

		private double? __pbn__UsdVolumeTradedShort;
		[ProtoMember(28, IsRequired = false, Name = "usdVolumeTradedShort", DataFormat = DataFormat.FixedSize)]
		public double UsdVolumeTradedShort
		{
			get
			{
				return this.__pbn__UsdVolumeTradedShort ?? 0.0D;
			}
			set
			{
				this.__pbn__UsdVolumeTradedShort = value;
			}
		}
		public bool ShouldSerializeUsdVolumeTradedShort()
		{
			return this.__pbn__UsdVolumeTradedShort != null;
		}
		public void ResetUsdVolumeTradedShort()
		{
			this.__pbn__UsdVolumeTradedShort = null;
		}

		/// <summary>
		/// Gross figures are longs, while the commissions at fields 9, 10, 33 and 34 are doubles.
		/// This class performs no conversion between the two and does not check gross against net
		/// values.
		/// </summary>
		private long? __pbn__GrossProfitLong;
		[ProtoMember(29, IsRequired = false, Name = "grossProfitLong", DataFormat = DataFormat.TwosComplement)]
		public long GrossProfitLong
		{
			get
			{
				return this.__pbn__GrossProfitLong ?? 0L;
			}
			set
			{
				this.__pbn__GrossProfitLong = value;
			}
		}
		public bool ShouldSerializeGrossProfitLong()
		{
			return this.__pbn__GrossProfitLong != null;
		}
		public void ResetGrossProfitLong()
		{
			this.__pbn__GrossProfitLong = null;
		}

		private long? __pbn__GrossProfitShort;
		[ProtoMember(30, IsRequired = false, Name = "grossProfitShort", DataFormat = DataFormat.TwosComplement)]
		public long GrossProfitShort
		{
			get
			{
				return this.__pbn__GrossProfitShort ?? 0L;
			}
			set
			{
				this.__pbn__GrossProfitShort = value;
			}
		}
		public bool ShouldSerializeGrossProfitShort()
		{
			return this.__pbn__GrossProfitShort != null;
		}
		public void ResetGrossProfitShort()
		{
			this.__pbn__GrossProfitShort = null;
		}

		private long? __pbn__GrossLossLong;
		[ProtoMember(31, IsRequired = false, Name = "grossLossLong", DataFormat = DataFormat.TwosComplement)]
		public long GrossLossLong
		{
			get
			{
				return this.__pbn__GrossLossLong ?? 0L;
			}
			set
			{
				this.__pbn__GrossLossLong = value;
			}
		}
		public bool ShouldSerializeGrossLossLong()
		{
			return this.__pbn__GrossLossLong != null;
		}
		public void ResetGrossLossLong()
		{
			this.__pbn__GrossLossLong = null;
		}

		private long? __pbn__GrossLossShort;
		[ProtoMember(32, IsRequired = false, Name = "grossLossShort", DataFormat = DataFormat.TwosComplement)]
		public long GrossLossShort
		{
			get
			{
				return this.__pbn__GrossLossShort ?? 0L;
			}
			set
			{
				this.__pbn__GrossLossShort = value;
			}
		}
		public bool ShouldSerializeGrossLossShort()
		{
			return this.__pbn__GrossLossShort != null;
		}
		public void ResetGrossLossShort()
		{
			this.__pbn__GrossLossShort = null;
		}

		/// <summary>
		/// Fields 33 and 34 are live, non-obsolete counterparts stored next to the obsolete
		/// mirroring cost fields 35 and 36. Each field is independent.
		/// </summary>
		private double? __pbn__MirroringCommissionsLong;
		[ProtoMember(33, IsRequired = false, Name = "mirroringCommissionsLong", DataFormat = DataFormat.FixedSize)]
		public double MirroringCommissionsLong
		{
			get
			{
				return this.__pbn__MirroringCommissionsLong ?? 0.0D;
			}
			set
			{
				this.__pbn__MirroringCommissionsLong = value;
			}
		}
		public bool ShouldSerializeMirroringCommissionsLong()
		{
			return this.__pbn__MirroringCommissionsLong != null;
		}
		public void ResetMirroringCommissionsLong()
		{
			this.__pbn__MirroringCommissionsLong = null;
		}

		private double? __pbn__MirroringCommissionsShort;
		[ProtoMember(34, IsRequired = false, Name = "mirroringCommissionsShort", DataFormat = DataFormat.FixedSize)]
		public double MirroringCommissionsShort
		{
			get
			{
				return this.__pbn__MirroringCommissionsShort ?? 0.0D;
			}
			set
			{
				this.__pbn__MirroringCommissionsShort = value;
			}
		}
		public bool ShouldSerializeMirroringCommissionsShort()
		{
			return this.__pbn__MirroringCommissionsShort != null;
		}
		public void ResetMirroringCommissionsShort()
		{
			this.__pbn__MirroringCommissionsShort = null;
		}

		/// <summary>
		/// Obsolete like fields 19 to 22, with IsRequired likewise unstated. It is still serialized
		/// when set.
		/// </summary>
		private double? __pbn__MirroringCostsLong;
		[ProtoMember(35, Name = "mirroringCostsLong", DataFormat = DataFormat.FixedSize), Obsolete]
		public double MirroringCostsLong
		{
			get
			{
				return this.__pbn__MirroringCostsLong ?? 0.0D;
			}
			set
			{
				this.__pbn__MirroringCostsLong = value;
			}
		}
		public bool ShouldSerializeMirroringCostsLong()
		{
			return this.__pbn__MirroringCostsLong != null;
		}
		public void ResetMirroringCostsLong()
		{
			this.__pbn__MirroringCostsLong = null;
		}

		private double? __pbn__MirroringCostsShort;
		[ProtoMember(36, Name = "mirroringCostsShort", DataFormat = DataFormat.FixedSize), Obsolete]
		public double MirroringCostsShort
		{
			get
			{
				return this.__pbn__MirroringCostsShort ?? 0.0D;
			}
			set
			{
				this.__pbn__MirroringCostsShort = value;
			}
		}
		public bool ShouldSerializeMirroringCostsShort()
		{
			return this.__pbn__MirroringCostsShort != null;
		}
		public void ResetMirroringCostsShort()
		{
			this.__pbn__MirroringCostsShort = null;
		}

		/// <summary>
		/// Maximum and minimum net profit per side are longs. Each is followed by an obsolete
		/// double at the next field number, so the Long and Short pairs here run 37 to 40 and 41 to
		/// 44.
		/// </summary>
		private long? __pbn__MaxNetProfitLong;
		[ProtoMember(37, IsRequired = false, Name = "maxNetProfitLong", DataFormat = DataFormat.TwosComplement)]
		public long MaxNetProfitLong
		{
			get
			{
				return this.__pbn__MaxNetProfitLong ?? 0L;
			}
			set
			{
				this.__pbn__MaxNetProfitLong = value;
			}
		}
		public bool ShouldSerializeMaxNetProfitLong()
		{
			return this.__pbn__MaxNetProfitLong != null;
		}
		public void ResetMaxNetProfitLong()
		{
			this.__pbn__MaxNetProfitLong = null;
		}

		/// <summary>
		/// Obsolete, but declared with IsRequired = false explicitly, unlike fields 19 to 22. Both
		/// forms behave the same for serialization.
		/// </summary>
		private double? __pbn__MaxNetProfitLongMirroringCost;
		[ProtoMember(38, IsRequired = false, Name = "maxNetProfitLongMirroringCost", DataFormat = DataFormat.FixedSize), Obsolete]
		public double MaxNetProfitLongMirroringCost
		{
			get
			{
				return this.__pbn__MaxNetProfitLongMirroringCost ?? 0.0D;
			}
			set
			{
				this.__pbn__MaxNetProfitLongMirroringCost = value;
			}
		}
		public bool ShouldSerializeMaxNetProfitLongMirroringCost()
		{
			return this.__pbn__MaxNetProfitLongMirroringCost != null;
		}
		public void ResetMaxNetProfitLongMirroringCost()
		{
			this.__pbn__MaxNetProfitLongMirroringCost = null;
		}

		private long? __pbn__MaxNetProfitShort;
		[ProtoMember(39, IsRequired = false, Name = "maxNetProfitShort", DataFormat = DataFormat.TwosComplement)]
		public long MaxNetProfitShort
		{
			get
			{
				return this.__pbn__MaxNetProfitShort ?? 0L;
			}
			set
			{
				this.__pbn__MaxNetProfitShort = value;
			}
		}
		public bool ShouldSerializeMaxNetProfitShort()
		{
			return this.__pbn__MaxNetProfitShort != null;
		}
		public void ResetMaxNetProfitShort()
		{
			this.__pbn__MaxNetProfitShort = null;
		}

		private double? __pbn__MaxNetProfitShortMirroringCost;
		[ProtoMember(40, IsRequired = false, Name = "maxNetProfitShortMirroringCost", DataFormat = DataFormat.FixedSize), Obsolete]
		public double MaxNetProfitShortMirroringCost
		{
			get
			{
				return this.__pbn__MaxNetProfitShortMirroringCost ?? 0.0D;
			}
			set
			{
				this.__pbn__MaxNetProfitShortMirroringCost = value;
			}
		}
		public bool ShouldSerializeMaxNetProfitShortMirroringCost()
		{
			return this.__pbn__MaxNetProfitShortMirroringCost != null;
		}
		public void ResetMaxNetProfitShortMirroringCost()
		{
			this.__pbn__MaxNetProfitShortMirroringCost = null;
		}

		private long? __pbn__MinNetProfitLong;
		[ProtoMember(41, IsRequired = false, Name = "minNetProfitLong", DataFormat = DataFormat.TwosComplement)]
		public long MinNetProfitLong
		{
			get
			{
				return this.__pbn__MinNetProfitLong ?? 0L;
			}
			set
			{
				this.__pbn__MinNetProfitLong = value;
			}
		}
		public bool ShouldSerializeMinNetProfitLong()
		{
			return this.__pbn__MinNetProfitLong != null;
		}
		public void ResetMinNetProfitLong()
		{
			this.__pbn__MinNetProfitLong = null;
		}

		private double? __pbn__MinNetProfitLongMirroringCost;
		[ProtoMember(42, IsRequired = false, Name = "minNetProfitLongMirroringCost", DataFormat = DataFormat.FixedSize), Obsolete]
		public double MinNetProfitLongMirroringCost
		{
			get
			{
				return this.__pbn__MinNetProfitLongMirroringCost ?? 0.0D;
			}
			set
			{
				this.__pbn__MinNetProfitLongMirroringCost = value;
			}
		}
		public bool ShouldSerializeMinNetProfitLongMirroringCost()
		{
			return this.__pbn__MinNetProfitLongMirroringCost != null;
		}
		public void ResetMinNetProfitLongMirroringCost()
		{
			this.__pbn__MinNetProfitLongMirroringCost = null;
		}

		private long? __pbn__MinNetProfitShort;
		[ProtoMember(43, IsRequired = false, Name = "minNetProfitShort", DataFormat = DataFormat.TwosComplement)]
		public long MinNetProfitShort
		{
			get
			{
				return this.__pbn__MinNetProfitShort ?? 0L;
			}
			set
			{
				this.__pbn__MinNetProfitShort = value;
			}
		}
		public bool ShouldSerializeMinNetProfitShort()
		{
			return this.__pbn__MinNetProfitShort != null;
		}
		public void ResetMinNetProfitShort()
		{
			this.__pbn__MinNetProfitShort = null;
		}

		private double? __pbn__MinNetProfitShortMirroringCost;
		[ProtoMember(44, IsRequired = false, Name = "minNetProfitShortMirroringCost", DataFormat = DataFormat.FixedSize), Obsolete]
		public double MinNetProfitShortMirroringCost
		{
			get
			{
				return this.__pbn__MinNetProfitShortMirroringCost ?? 0.0D;
			}
			set
			{
				this.__pbn__MinNetProfitShortMirroringCost = value;
			}
		}
		public bool ShouldSerializeMinNetProfitShortMirroringCost()
		{
			return this.__pbn__MinNetProfitShortMirroringCost != null;
		}
		public void ResetMinNetProfitShortMirroringCost()
		{
			this.__pbn__MinNetProfitShortMirroringCost = null;
		}

		/// <summary>
		/// Unlike the numeric fields, this is a reference field, so null itself is the unset state.
		/// Assigning null through the setter therefore has the same effect as ResetSymbolName.
		/// </summary>
		private string __pbn__SymbolName;
		/// <summary>
		/// DefaultValue("") matches the getter's fallback, but presence is still decided by
		/// ShouldSerializeSymbolName. An explicitly assigned empty string is written as field 45,
		/// while an unset name is not.
		/// </summary>
		[ProtoMember(45, IsRequired = false, Name = "symbolName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string SymbolName
		{
			get
			{
				return this.__pbn__SymbolName ?? "";
			}
			set
			{
				this.__pbn__SymbolName = value;
			}
		}
		public bool ShouldSerializeSymbolName()
		{
			return this.__pbn__SymbolName != null;
		}
		public void ResetSymbolName()
		{
			this.__pbn__SymbolName = null;
		}

		/// <summary>
		/// A signed int with TwosComplement is written as a plain varint. A negative value
		/// therefore takes ten bytes, while 0 to 127 take one byte.
		/// </summary>
		private int? __pbn__PipPosition;
		[ProtoMember(46, IsRequired = false, Name = "pipPosition", DataFormat = DataFormat.TwosComplement)]
		public int PipPosition
		{
			get
			{
				return this.__pbn__PipPosition ?? 0;
			}
			set
			{
				this.__pbn__PipPosition = value;
			}
		}
		public bool ShouldSerializePipPosition()
		{
			return this.__pbn__PipPosition != null;
		}
		public void ResetPipPosition()
		{
			this.__pbn__PipPosition = null;
		}

		/// <summary>
		/// Same encoding and default as PipPosition. It is an independent value that nothing in
		/// this class compares with PipPosition or MoneyDigits.
		/// </summary>
		private int? __pbn__Digits;
		[ProtoMember(47, IsRequired = false, Name = "digits", DataFormat = DataFormat.TwosComplement)]
		public int Digits
		{
			get
			{
				return this.__pbn__Digits ?? 0;
			}
			set
			{
				this.__pbn__Digits = value;
			}
		}
		public bool ShouldSerializeDigits()
		{
			return this.__pbn__Digits != null;
		}
		public void ResetDigits()
		{
			this.__pbn__Digits = null;
		}

		/// <summary>
		/// Fields 48 and 49 are the non-obsolete variance fields, one pair of values rather than a
		/// Long and Short split.
		/// </summary>
		private double? __pbn__Variance;
		[ProtoMember(48, IsRequired = false, Name = "variance", DataFormat = DataFormat.FixedSize)]
		public double Variance
		{
			get
			{
				return this.__pbn__Variance ?? 0.0D;
			}
			set
			{
				this.__pbn__Variance = value;
			}
		}
		public bool ShouldSerializeVariance()
		{
			return this.__pbn__Variance != null;
		}
		public void ResetVariance()
		{
			this.__pbn__Variance = null;
		}

		private double? __pbn__VarianceNegative;
		[ProtoMember(49, IsRequired = false, Name = "varianceNegative", DataFormat = DataFormat.FixedSize)]
		public double VarianceNegative
		{
			get
			{
				return this.__pbn__VarianceNegative ?? 0.0D;
			}
			set
			{
				this.__pbn__VarianceNegative = value;
			}
		}
		/// <summary>
		/// Reports presence for field 49. Log uses it, like every other ShouldSerialize method, to
		/// pass the set-or-defaulted flag.
		/// </summary>
		public bool ShouldSerializeVarianceNegative()
		{
			return this.__pbn__VarianceNegative != null;
		}
		public void ResetVarianceNegative()
		{
			this.__pbn__VarianceNegative = null;
		}

		/// <summary>
		/// A uint with TwosComplement is written as an unsigned varint, so values up to 127 take
		/// one byte. An unset value reads as 0U.
		/// </summary>
		private uint? __pbn__MoneyDigits;
		[ProtoMember(50, IsRequired = false, Name = "moneyDigits", DataFormat = DataFormat.TwosComplement)]
		public uint MoneyDigits
		{
			get
			{
				return this.__pbn__MoneyDigits ?? 0U;
			}
			set
			{
				this.__pbn__MoneyDigits = value;
			}
		}
		public bool ShouldSerializeMoneyDigits()
		{
			return this.__pbn__MoneyDigits != null;
		}
		/// <summary>
		/// After this call the getter returns 0U and field 50 is omitted.
		/// </summary>
		public void ResetMoneyDigits()
		{
			this.__pbn__MoneyDigits = null;
		}

		/// <summary>
		/// Passes the properties to the builder in alphabetical order of their names, not in
		/// field-number order. A new field must also be added here, or it will not appear in the
		/// log. Each optional field goes with its ShouldSerialize result, so the builder receives
		/// both the getter's value and whether that value was actually set.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger)
		{
			// SymbolId and Date are passed without a presence flag because they are required and
			// always hold a value. The chain works only because each builder call returns a
			// builder that the next call is made on.
			protoLogger
				.Property(AverageTradeDurationLong, ShouldSerializeAverageTradeDurationLong(), "AverageTradeDurationLong")
				.Property(AverageTradeDurationShort, ShouldSerializeAverageTradeDurationShort(), "AverageTradeDurationShort")
				.Property(CommissionLong, ShouldSerializeCommissionLong(), "CommissionLong")
				.Property(CommissionShort, ShouldSerializeCommissionShort(), "CommissionShort")
				.TimestampProperty(Date, "Date")
				.Property(Digits, ShouldSerializeDigits(), "Digits")
				.Property(GrossLossLong, ShouldSerializeGrossLossLong(), "GrossLossLong")
				.Property(GrossLossShort, ShouldSerializeGrossLossShort(), "GrossLossShort")
				.Property(GrossProfitLong, ShouldSerializeGrossProfitLong(), "GrossProfitLong")
				.Property(GrossProfitShort, ShouldSerializeGrossProfitShort(), "GrossProfitShort")
				.Property(LargestLosingTradeLong, ShouldSerializeLargestLosingTradeLong(), "LargestLosingTradeLong")
				.Property(LargestLosingTradeShort, ShouldSerializeLargestLosingTradeShort(), "LargestLosingTradeShort")
				.Property(LargestWinningTradeLong, ShouldSerializeLargestWinningTradeLong(), "LargestWinningTradeLong")
				.Property(LargestWinningTradeShort, ShouldSerializeLargestWinningTradeShort(), "LargestWinningTradeShort")
				.Property(LosingTradesLong, ShouldSerializeLosingTradesLong(), "LosingTradesLong")
				.Property(LosingTradesShort, ShouldSerializeLosingTradesShort(), "LosingTradesShort")
				.Property(MaxNetProfitLong, ShouldSerializeMaxNetProfitLong(), "MaxNetProfitLong")
				.Property(MaxNetProfitLongMirroringCost, ShouldSerializeMaxNetProfitLongMirroringCost(), "MaxNetProfitLongMirroringCost")
				.Property(MaxNetProfitShort, ShouldSerializeMaxNetProfitShort(), "MaxNetProfitShort")
				.Property(MaxNetProfitShortMirroringCost, ShouldSerializeMaxNetProfitShortMirroringCost(), "MaxNetProfitShortMirroringCost")
				.Property(MinNetProfitLong, ShouldSerializeMinNetProfitLong(), "MinNetProfitLong")
				.Property(MinNetProfitLongMirroringCost, ShouldSerializeMinNetProfitLongMirroringCost(), "MinNetProfitLongMirroringCost")
				.Property(MinNetProfitShort, ShouldSerializeMinNetProfitShort(), "MinNetProfitShort")
				.Property(MinNetProfitShortMirroringCost, ShouldSerializeMinNetProfitShortMirroringCost(), "MinNetProfitShortMirroringCost")
				.Property(MirroringCommissionsLong, ShouldSerializeMirroringCommissionsLong(), "MirroringCommissionsLong")
				.Property(MirroringCommissionsShort, ShouldSerializeMirroringCommissionsShort(), "MirroringCommissionsShort")
				.Property(MirroringCostsLong, ShouldSerializeMirroringCostsLong(), "MirroringCostsLong")
				.Property(MirroringCostsShort, ShouldSerializeMirroringCostsShort(), "MirroringCostsShort")
				.Property(MoneyDigits, ShouldSerializeMoneyDigits(), "MoneyDigits")
				.Property(NegativeNetProfitLong, ShouldSerializeNegativeNetProfitLong(), "NegativeNetProfitLong")
				.Property(NegativeNetProfitShort, ShouldSerializeNegativeNetProfitShort(), "NegativeNetProfitShort")
				.Property(PipPosition, ShouldSerializePipPosition(), "PipPosition")
				.Property(PositiveNetProfitLong, ShouldSerializePositiveNetProfitLong(), "PositiveNetProfitLong")
				.Property(PositiveNetProfitShort, ShouldSerializePositiveNetProfitShort(), "PositiveNetProfitShort")
				.Property(SymbolId, "SymbolId")
				.Property(SymbolName, ShouldSerializeSymbolName(), "SymbolName")
				.Property(TotalPipsWonLong, ShouldSerializeTotalPipsWonLong(), "TotalPipsWonLong")
				.Property(TotalPipsWonShort, ShouldSerializeTotalPipsWonShort(), "TotalPipsWonShort")
				.Property(UsdVolumeTradedLong, ShouldSerializeUsdVolumeTradedLong(), "UsdVolumeTradedLong")
				.Property(UsdVolumeTradedShort, ShouldSerializeUsdVolumeTradedShort(), "UsdVolumeTradedShort")
				.Property(Variance, ShouldSerializeVariance(), "Variance")
				.Property(VarianceLong, ShouldSerializeVarianceLong(), "VarianceLong")
				.Property(VarianceNegative, ShouldSerializeVarianceNegative(), "VarianceNegative")
				.Property(VarianceNegativeLong, ShouldSerializeVarianceNegativeLong(), "VarianceNegativeLong")
				.Property(VarianceNegativeShort, ShouldSerializeVarianceNegativeShort(), "VarianceNegativeShort")
				.Property(VarianceShort, ShouldSerializeVarianceShort(), "VarianceShort")
				.Property(WinningTradesLong, ShouldSerializeWinningTradesLong(), "WinningTradesLong")
				.Property(WinningTradesShort, ShouldSerializeWinningTradesShort(), "WinningTradesShort");
		}
	}

}
