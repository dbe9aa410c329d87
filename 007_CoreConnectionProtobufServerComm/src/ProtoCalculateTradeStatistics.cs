/*
 * A protobuf-net message carrying trade statistics for one symbol, with most measures kept as a
 * pair of long-side and short-side values. SymbolId and Date are plain required properties and are
 * always written. Every other field sits behind a nullable backing field, so an unset value and an
 * explicit zero stay distinct on the wire. Each optional field's ShouldSerialize/Reset pair drives
 * what protobuf-net writes and what Log reports as present. GetCreationStamp turns the millisecond
 * Date into a DateTime for the IStampable contract.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Time;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// protobuf-net matches members by the ProtoMember tag numbers, not by property names. A rename
    /// leaves the wire format alone, but changing a tag breaks compatibility with existing peers.
    /// The tags here are not contiguous, so any new field must take a number not already used in
    /// this class.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ProtoCalculateTradeStatistics : global::ProtoBuf.IExtensible, IStampable<DateTime>, ILoggableProtoObject, IProtoMoneyDigits
    {
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare. protobuf-net
        /// keeps them here so that they are written back out when the object is serialized again.
        /// The field stays null until extension storage is requested.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;

        /// <summary>
        /// Explicit interface member that protobuf-net calls while reading and writing. When
        /// createIfMissing is false and nothing unknown was read, it can return null, which keeps
        /// messages without extra fields from allocating storage.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);
        }

        /// <summary>
        /// Required tag with no nullable backing and no ShouldSerialize method. It is always
        /// emitted, and a value of 0 cannot be told apart from one that was never assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// Unix time in milliseconds, as GetCreationStamp reads it. For example, 1500 becomes 1.5
        /// seconds after the epoch. Like SymbolId, it has no presence tracking.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "date")]
        public long Date { get; set; }

        /// <summary>
        /// Pattern shared by every optional field below: the getter falls back to 0 through
        /// GetValueOrDefault, while the setter always stores the value. On a fresh instance the
        /// getter reads 0 and nothing is written. After an explicit assignment of 0, the getter
        /// still reads 0 but ShouldSerialize turns true and the 0 goes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "positiveNetProfitLong")]
        public long PositiveNetProfitLong
        {
            get { return this.__pbn__PositiveNetProfitLong.GetValueOrDefault(); }
            set { this.__pbn__PositiveNetProfitLong = value; }
        }
        /// <summary>
        /// protobuf-net looks for a ShouldSerialize method named after the property and writes the
        /// tag only when it returns true. Log passes the same flag on so that absent values can be
        /// marked.
        /// </summary>
        public bool ShouldSerializePositiveNetProfitLong() { return this.__pbn__PositiveNetProfitLong != null; }
        /// <summary>
        /// Returns the field to the absent state. The getter then reads 0 again and serialization
        /// skips tag 3.
        /// </summary>
        public void ResetPositiveNetProfitLong() { this.__pbn__PositiveNetProfitLong = null; }
        /// <summary>
        /// null means the field was not received or not set. This is the only presence signal for
        /// tag 3, because the public property cannot return null.
        /// </summary>
        private long? __pbn__PositiveNetProfitLong;

        /// <summary>
        /// Same optional long pattern as tag 3, for the long side. Nothing in this class ties its
        /// value or sign to the positive counterpart.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "negativeNetProfitLong")]
        public long NegativeNetProfitLong
        {
            get { return this.__pbn__NegativeNetProfitLong.GetValueOrDefault(); }
            set { this.__pbn__NegativeNetProfitLong = value; }
        }
        public bool ShouldSerializeNegativeNetProfitLong() { return this.__pbn__NegativeNetProfitLong != null; }
        public void ResetNegativeNetProfitLong() { this.__pbn__NegativeNetProfitLong = null; }
        private long? __pbn__NegativeNetProfitLong;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "positiveNetProfitShort")]
        public long PositiveNetProfitShort
        {
            get { return this.__pbn__PositiveNetProfitShort.GetValueOrDefault(); }
            set { this.__pbn__PositiveNetProfitShort = value; }
        }
        public bool ShouldSerializePositiveNetProfitShort() { return this.__pbn__PositiveNetProfitShort != null; }
        public void ResetPositiveNetProfitShort() { this.__pbn__PositiveNetProfitShort = null; }
        private long? __pbn__PositiveNetProfitShort;

        /// <summary>
        /// Tag 6 is followed by tag 9 in the next field. Tags 7 and 8 are not used by this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "negativeNetProfitShort")]
        public long NegativeNetProfitShort
        {
            get { return this.__pbn__NegativeNetProfitShort.GetValueOrDefault(); }
            set { this.__pbn__NegativeNetProfitShort = value; }
        }
        public bool ShouldSerializeNegativeNetProfitShort() { return this.__pbn__NegativeNetProfitShort != null; }
        public void ResetNegativeNetProfitShort() { this.__pbn__NegativeNetProfitShort = null; }
        private long? __pbn__NegativeNetProfitShort;

        /// <summary>
        /// First double-valued optional field. It follows the same nullable pattern, but an unset
        /// value reads as 0.0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "commissionLong")]
        public double CommissionLong
        {
            get { return this.__pbn__CommissionLong.GetValueOrDefault(); }
            set { this.__pbn__CommissionLong = value; }
        }
        public bool ShouldSerializeCommissionLong() { return this.__pbn__CommissionLong != null; }
        public void ResetCommissionLong() { this.__pbn__CommissionLong = null; }
        /// <summary>
        /// Because the backing is double?, an explicit NaN counts as present and is serialized,
        /// even though it is not a meaningful number.
        /// </summary>
        private double? __pbn__CommissionLong;

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "commissionShort")]
        public double CommissionShort
        {
            get { return this.__pbn__CommissionShort.GetValueOrDefault(); }
            set { this.__pbn__CommissionShort = value; }
        }
        public bool ShouldSerializeCommissionShort() { return this.__pbn__CommissionShort != null; }
        public void ResetCommissionShort() { this.__pbn__CommissionShort = null; }
        private double? __pbn__CommissionShort;

        /// <summary>
        /// Counts are declared as long, not uint. The type does not rule out a negative count, and
        /// the class does not check for one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = "winningTradesLong")]
        public long WinningTradesLong
        {
            get { return this.__pbn__WinningTradesLong.GetValueOrDefault(); }
            set { this.__pbn__WinningTradesLong = value; }
        }
        public bool ShouldSerializeWinningTradesLong() { return this.__pbn__WinningTradesLong != null; }
        public void ResetWinningTradesLong() { this.__pbn__WinningTradesLong = null; }
        private long? __pbn__WinningTradesLong;

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = "winningTradesShort")]
        public long WinningTradesShort
        {
            get { return this.__pbn__WinningTradesShort.GetValueOrDefault(); }
            set { this.__pbn__WinningTradesShort = value; }
        }
        public bool ShouldSerializeWinningTradesShort() { return this.__pbn__WinningTradesShort != null; }
        public void ResetWinningTradesShort() { this.__pbn__WinningTradesShort = null; }
        private long? __pbn__WinningTradesShort;

        /// <summary>
        /// The largest winning trade fields have no shown link to the winning trade counts. A
        /// consumer must check each ShouldSerialize flag separately rather than infer one field
        /// from another.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = "largestWinningTradeLong")]
        public long LargestWinningTradeLong
        {
            get { return this.__pbn__LargestWinningTradeLong.GetValueOrDefault(); }
            set { this.__pbn__LargestWinningTradeLong = value; }
        }
        public bool ShouldSerializeLargestWinningTradeLong() { return this.__pbn__LargestWinningTradeLong != null; }
        public void ResetLargestWinningTradeLong() { this.__pbn__LargestWinningTradeLong = null; }
        private long? __pbn__LargestWinningTradeLong;

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = "largestWinningTradeShort")]
        public long LargestWinningTradeShort
        {
            get { return this.__pbn__LargestWinningTradeShort.GetValueOrDefault(); }
            set { this.__pbn__LargestWinningTradeShort = value; }
        }
        public bool ShouldSerializeLargestWinningTradeShort() { return this.__pbn__LargestWinningTradeShort != null; }
        public void ResetLargestWinningTradeShort() { this.__pbn__LargestWinningTradeShort = null; }
        private long? __pbn__LargestWinningTradeShort;

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = "losingTradesLong")]
        public long LosingTradesLong
        {
            get { return this.__pbn__LosingTradesLong.GetValueOrDefault(); }
            set { this.__pbn__LosingTradesLong = value; }
        }
        public bool ShouldSerializeLosingTradesLong() { return this.__pbn__LosingTradesLong != null; }
        public void ResetLosingTradesLong() { this.__pbn__LosingTradesLong = null; }
        private long? __pbn__LosingTradesLong;

        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = "losingTradesShort")]
        public long LosingTradesShort
        {
            get { return this.__pbn__LosingTradesShort.GetValueOrDefault(); }
            set { this.__pbn__LosingTradesShort = value; }
        }
        public bool ShouldSerializeLosingTradesShort() { return this.__pbn__LosingTradesShort != null; }
        public void ResetLosingTradesShort() { this.__pbn__LosingTradesShort = null; }
        private long? __pbn__LosingTradesShort;

        /// <summary>
        /// Largest losing trade for the long side. As with the other pairs, the long and short
        /// fields are independent members with their own presence flags.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = "largestLosingTradeLong")]
        public long LargestLosingTradeLong
        {
            get { return this.__pbn__LargestLosingTradeLong.GetValueOrDefault(); }
            set { this.__pbn__LargestLosingTradeLong = value; }
        }
        public bool ShouldSerializeLargestLosingTradeLong() { return this.__pbn__LargestLosingTradeLong != null; }
        public void ResetLargestLosingTradeLong() { this.__pbn__LargestLosingTradeLong = null; }
        private long? __pbn__LargestLosingTradeLong;

        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = "largestLosingTradeShort")]
        public long LargestLosingTradeShort
        {
            get { return this.__pbn__LargestLosingTradeShort.GetValueOrDefault(); }
            set { this.__pbn__LargestLosingTradeShort = value; }
        }
        public bool ShouldSerializeLargestLosingTradeShort() { return this.__pbn__LargestLosingTradeShort != null; }
        public void ResetLargestLosingTradeShort() { this.__pbn__LargestLosingTradeShort = null; }
        private long? __pbn__LargestLosingTradeShort;

        /// <summary>
        /// Tags jump from 18 to 23 here, so 19 through 22 are unused by this class and should not
        /// be reused without care.
        /// </summary>
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = "totalPipsWonLong")]
        public double TotalPipsWonLong
        {
            get { return this.__pbn__TotalPipsWonLong.GetValueOrDefault(); }
            set { this.__pbn__TotalPipsWonLong = value; }
        }
        public bool ShouldSerializeTotalPipsWonLong() { return this.__pbn__TotalPipsWonLong != null; }
        public void ResetTotalPipsWonLong() { this.__pbn__TotalPipsWonLong = null; }
        private double? __pbn__TotalPipsWonLong;

        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = "totalPipsWonShort")]
        public double TotalPipsWonShort
        {
            get { return this.__pbn__TotalPipsWonShort.GetValueOrDefault(); }
            set { this.__pbn__TotalPipsWonShort = value; }
        }
        public bool ShouldSerializeTotalPipsWonShort() { return this.__pbn__TotalPipsWonShort != null; }
        public void ResetTotalPipsWonShort() { this.__pbn__TotalPipsWonShort = null; }
        private double? __pbn__TotalPipsWonShort;

        /// <summary>
        /// The average duration is a double, while the counts it could be derived from are long.
        /// This class stores it as sent and does no arithmetic with the counts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = "averageTradeDurationLong")]
        public double AverageTradeDurationLong
        {
            get { return this.__pbn__AverageTradeDurationLong.GetValueOrDefault(); }
            set { this.__pbn__AverageTradeDurationLong = value; }
        }
        public bool ShouldSerializeAverageTradeDurationLong() { return this.__pbn__AverageTradeDurationLong != null; }
        public void ResetAverageTradeDurationLong() { this.__pbn__AverageTradeDurationLong = null; }
        private double? __pbn__AverageTradeDurationLong;

        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = "averageTradeDurationShort")]
        public double AverageTradeDurationShort
        {
            get { return this.__pbn__AverageTradeDurationShort.GetValueOrDefault(); }
            set { this.__pbn__AverageTradeDurationShort = value; }
        }
        public bool ShouldSerializeAverageTradeDurationShort() { return this.__pbn__AverageTradeDurationShort != null; }
        public void ResetAverageTradeDurationShort() { this.__pbn__AverageTradeDurationShort = null; }
        private double? __pbn__AverageTradeDurationShort;

        /// <summary>
        /// The volume fields use double tags 27 and 28. As with every optional double here, an
        /// explicit 0.0 is sent but an unset value is not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = "usdVolumeTradedLong")]
        public double UsdVolumeTradedLong
        {
            get { return this.__pbn__UsdVolumeTradedLong.GetValueOrDefault(); }
            set { this.__pbn__UsdVolumeTradedLong = value; }
        }
        public bool ShouldSerializeUsdVolumeTradedLong() { return this.__pbn__UsdVolumeTradedLong != null; }
        public void ResetUsdVolumeTradedLong() { this.__pbn__UsdVolumeTradedLong = null; }
        private double? __pbn__UsdVolumeTradedLong;

        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = "usdVolumeTradedShort")]
        public double UsdVolumeTradedShort
        {
            get { return this.__pbn__UsdVolumeTradedShort.GetValueOrDefault(); }
            set { this.__pbn__UsdVolumeTradedShort = value; }
        }
        public bool ShouldSerializeUsdVolumeTradedShort() { return this.__pbn__UsdVolumeTradedShort != null; }
        public void ResetUsdVolumeTradedShort() { this.__pbn__UsdVolumeTradedShort = null; }
        private double? __pbn__UsdVolumeTradedShort;

        /// <summary>
        /// Gross profit and gross loss are stored as separate long fields. The class does not
        /// compute net values from them, so they can disagree with the net profit fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = "grossProfitLong")]
        public long GrossProfitLong
        {
            get { return this.__pbn__GrossProfitLong.GetValueOrDefault(); }
            set { this.__pbn__GrossProfitLong = value; }
        }
        public bool ShouldSerializeGrossProfitLong() { return this.__pbn__GrossProfitLong != null; }
        public void ResetGrossProfitLong() { this.__pbn__GrossProfitLong = null; }
        private long? __pbn__GrossProfitLong;

        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = "grossProfitShort")]
        public long GrossProfitShort
        {
            get { return this.__pbn__GrossProfitShort.GetValueOrDefault(); }
            set { this.__pbn__GrossProfitShort = value; }
        }
        public bool ShouldSerializeGrossProfitShort() { return this.__pbn__GrossProfitShort != null; }
        public void ResetGrossProfitShort() { this.__pbn__GrossProfitShort = null; }
        private long? __pbn__GrossProfitShort;

        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = "grossLossLong")]
        public long GrossLossLong
        {
            get { return this.__pbn__GrossLossLong.GetValueOrDefault(); }
            set { this.__pbn__GrossLossLong = value; }
        }
        public bool ShouldSerializeGrossLossLong() { return this.__pbn__GrossLossLong != null; }
        public void ResetGrossLossLong() { this.__pbn__GrossLossLong = null; }
        private long? __pbn__GrossLossLong;

        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = "grossLossShort")]
        public long GrossLossShort
        {
            get { return this.__pbn__GrossLossShort.GetValueOrDefault(); }
            set { this.__pbn__GrossLossShort = value; }
        }
        public bool ShouldSerializeGrossLossShort() { return this.__pbn__GrossLossShort != null; }
        public void ResetGrossLossShort() { this.__pbn__GrossLossShort = null; }
        private long? __pbn__GrossLossShort;

        /// <summary>
        /// Tags 33 and 34 follow on directly from the gross loss fields. The next used tag is 37,
        /// leaving 35 and 36 free.
        /// </summary>
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = "mirroringCommissionsLong")]
        public double MirroringCommissionsLong
        {
            get { return this.__pbn__MirroringCommissionsLong.GetValueOrDefault(); }
            set { this.__pbn__MirroringCommissionsLong = value; }
        }
        public bool ShouldSerializeMirroringCommissionsLong() { return this.__pbn__MirroringCommissionsLong != null; }
        public void ResetMirroringCommissionsLong() { this.__pbn__MirroringCommissionsLong = null; }
        private double? __pbn__MirroringCommissionsLong;

        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = "mirroringCommissionsShort")]
        public double MirroringCommissionsShort
        {
            get { return this.__pbn__MirroringCommissionsShort.GetValueOrDefault(); }
            set { this.__pbn__MirroringCommissionsShort = value; }
        }
        public bool ShouldSerializeMirroringCommissionsShort() { return this.__pbn__MirroringCommissionsShort != null; }
        public void ResetMirroringCommissionsShort() { this.__pbn__MirroringCommissionsShort = null; }
        private double? __pbn__MirroringCommissionsShort;

        /// <summary>
        /// From here the tags step by two (37, 39, 41, 43), so 38, 40, 42 and 44 are not declared
        /// in this class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = "maxNetProfitLong")]
        public long MaxNetProfitLong
        {
            get { return this.__pbn__MaxNetProfitLong.GetValueOrDefault(); }
            set { this.__pbn__MaxNetProfitLong = value; }
        }
        public bool ShouldSerializeMaxNetProfitLong() { return this.__pbn__MaxNetProfitLong != null; }
        public void ResetMaxNetProfitLong() { this.__pbn__MaxNetProfitLong = null; }
        private long? __pbn__MaxNetProfitLong;

        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = "maxNetProfitShort")]
        public long MaxNetProfitShort
        {
            get { return this.__pbn__MaxNetProfitShort.GetValueOrDefault(); }
            set { this.__pbn__MaxNetProfitShort = value; }
        }
        public bool ShouldSerializeMaxNetProfitShort() { return this.__pbn__MaxNetProfitShort != null; }
        public void ResetMaxNetProfitShort() { this.__pbn__MaxNetProfitShort = null; }
        private long? __pbn__MaxNetProfitShort;

        /// <summary>
        /// Min and max net profit are separate optional fields. Nothing enforces that the minimum
        /// is not greater than the maximum.
        /// </summary>
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name = "minNetProfitLong")]
        public long MinNetProfitLong
        {
            get { return this.__pbn__MinNetProfitLong.GetValueOrDefault(); }
            set { this.__pbn__MinNetProfitLong = value; }
        }
        public bool ShouldSerializeMinNetProfitLong() { return this.__pbn__MinNetProfitLong != null; }
        public void ResetMinNetProfitLong() { this.__pbn__MinNetProfitLong = null; }
        private long? __pbn__MinNetProfitLong;

        [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name = "minNetProfitShort")]
        public long MinNetProfitShort
        {
            get { return this.__pbn__MinNetProfitShort.GetValueOrDefault(); }
            set { this.__pbn__MinNetProfitShort = value; }
        }
        public bool ShouldSerializeMinNetProfitShort() { return this.__pbn__MinNetProfitShort != null; }
        public void ResetMinNetProfitShort() { this.__pbn__MinNetProfitShort = null; }
        private long? __pbn__MinNetProfitShort;

        /// <summary>
        /// Variance and VarianceNegative are plain doubles with no range check. A receiver gets
        /// whatever the sender set, including a negative value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name = "variance")]
        public double Variance
        {
            get { return this.__pbn__Variance.GetValueOrDefault(); }
            set { this.__pbn__Variance = value; }
        }
        public bool ShouldSerializeVariance() { return this.__pbn__Variance != null; }
        public void ResetVariance() { this.__pbn__Variance = null; }
        private double? __pbn__Variance;

        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name = "varianceNegative")]
        public double VarianceNegative
        {
            get { return this.__pbn__VarianceNegative.GetValueOrDefault(); }
            set { this.__pbn__VarianceNegative = value; }
        }
        public bool ShouldSerializeVarianceNegative() { return this.__pbn__VarianceNegative != null; }
        public void ResetVarianceNegative() { this.__pbn__VarianceNegative = null; }
        private double? __pbn__VarianceNegative;

        /// <summary>
        /// Backs the IProtoMoneyDigits contract. When the field is absent the getter returns 0
        /// rather than null, so callers that need to know whether it was sent must use
        /// ShouldSerializeMoneyDigits.
        /// </summary>
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name = "moneyDigits")]
        public uint MoneyDigits
        {
            get { return this.__pbn__MoneyDigits.GetValueOrDefault(); }
            set { this.__pbn__MoneyDigits = value; }
        }
        public bool ShouldSerializeMoneyDigits() { return this.__pbn__MoneyDigits != null; }
        public void ResetMoneyDigits() { this.__pbn__MoneyDigits = null; }
        /// <summary>
        /// A uint? backing field. A freshly built instance reports no money digits and omits tag
        /// 47.
        /// </summary>
        private uint? __pbn__MoneyDigits;

        /// <summary>
        /// Writes every field to the given builder in a single fluent chain. For each optional
        /// field it passes the current value together with its ShouldSerialize flag, so a field
        /// shown as 0 can still be marked as absent.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            // The order is alphabetical by property name except MoneyDigits, which comes last.
            // Date goes through TimestampProperty, and SymbolId passes no presence flag because it
            // is required. A new field needs its own call added here, or it will not appear in
            // logs.
            protoLogger
                .Property(this.AverageTradeDurationLong, this.ShouldSerializeAverageTradeDurationLong(), "AverageTradeDurationLong")
                .Property(this.AverageTradeDurationShort, this.ShouldSerializeAverageTradeDurationShort(), "AverageTradeDurationShort")
                .Property(this.CommissionLong, this.ShouldSerializeCommissionLong(), "CommissionLong")
                .Property(this.CommissionShort, this.ShouldSerializeCommissionShort(), "CommissionShort")
                .TimestampProperty(this.Date, "Date")
                .Property(this.GrossLossLong, this.ShouldSerializeGrossLossLong(), "GrossLossLong")
                .Property(this.GrossLossShort, this.ShouldSerializeGrossLossShort(), "GrossLossShort")
                .Property(this.GrossProfitLong, this.ShouldSerializeGrossProfitLong(), "GrossProfitLong")
                .Property(this.GrossProfitShort, this.ShouldSerializeGrossProfitShort(), "GrossProfitShort")
                .Property(this.LargestLosingTradeLong, this.ShouldSerializeLargestLosingTradeLong(), "LargestLosingTradeLong")
                .Property(this.LargestLosingTradeShort, this.ShouldSerializeLargestLosingTradeShort(), "LargestLosingTradeShort")
                .Property(this.LargestWinningTradeLong, this.ShouldSerializeLargestWinningTradeLong(), "LargestWinningTradeLong")
                .Property(this.LargestWinningTradeShort, this.ShouldSerializeLargestWinningTradeShort(), "LargestWinningTradeShort")
                .Property(this.LosingTradesLong, this.ShouldSerializeLosingTradesLong(), "LosingTradesLong")
                .Property(this.LosingTradesShort, this.ShouldSerializeLosingTradesShort(), "LosingTradesShort")
                .Property(this.MaxNetProfitLong, this.ShouldSerializeMaxNetProfitLong(), "MaxNetProfitLong")
                .Property(this.MaxNetProfitShort, this.ShouldSerializeMaxNetProfitShort(), "MaxNetProfitShort")
                .Property(this.MinNetProfitLong, this.ShouldSerializeMinNetProfitLong(), "MinNetProfitLong")
                .Property(this.MinNetProfitShort, this.ShouldSerializeMinNetProfitShort(), "MinNetProfitShort")
                .Property(this.MirroringCommissionsLong, this.ShouldSerializeMirroringCommissionsLong(), "MirroringCommissionsLong")
                .Property(this.MirroringCommissionsShort, this.ShouldSerializeMirroringCommissionsShort(), "MirroringCommissionsShort")
                .Property(this.NegativeNetProfitLong, this.ShouldSerializeNegativeNetProfitLong(), "NegativeNetProfitLong")
                .Property(this.NegativeNetProfitShort, this.ShouldSerializeNegativeNetProfitShort(), "NegativeNetProfitShort")
                .Property(this.PositiveNetProfitLong, this.ShouldSerializePositiveNetProfitLong(), "PositiveNetProfitLong")
                .Property(this.PositiveNetProfitShort, this.ShouldSerializePositiveNetProfitShort(), "PositiveNetProfitShort")
                .Property(this.SymbolId, "SymbolId")
                .Property(this.TotalPipsWonLong, this.ShouldSerializeTotalPipsWonLong(), "TotalPipsWonLong")
                .Property(this.TotalPipsWonShort, this.ShouldSerializeTotalPipsWonShort(), "TotalPipsWonShort")
                .Property(this.UsdVolumeTradedLong, this.ShouldSerializeUsdVolumeTradedLong(), "UsdVolumeTradedLong")
                .Property(this.UsdVolumeTradedShort, this.ShouldSerializeUsdVolumeTradedShort(), "UsdVolumeTradedShort")
                .Property(this.Variance, this.ShouldSerializeVariance(), "Variance")
                .Property(this.VarianceNegative, this.ShouldSerializeVarianceNegative(), "VarianceNegative")
                .Property(this.WinningTradesLong, this.ShouldSerializeWinningTradesLong(), "WinningTradesLong")
                .Property(this.WinningTradesShort, this.ShouldSerializeWinningTradesShort(), "WinningTradesShort")
                .Property(this.MoneyDigits, this.ShouldSerializeMoneyDigits(), "MoneyDigits");
        }

        /// <summary>
        /// Implements IStampable&lt;DateTime&gt; by interpreting the required Date field as
        /// milliseconds. The stamp depends entirely on what the sender put in Date.
        /// </summary>
        public DateTime GetCreationStamp()
        {
            // The milliseconds-to-DateTime conversion is done by the helper. This method adds no
            // validation or range handling of its own.
            return UnixTimeFormatHelper.GetDateTimeFromMilliseconds(this.Date);
        }
    }
}
