/*
 * Carries a message of 29 numbered protobuf fields, held as strings, ints, one long, doubles and
 * one enum, and mapped through protobuf-net. Every field has a backing store that can be null or a
 * Nullable value, so the object can tell a field that was never set from one set to its default.
 * Getters hide that difference by returning "", 0, 0.0 or CHART, while the ShouldSerialize and
 * Reset methods expose and clear it. Log reuses those same presence checks to describe the whole
 * message through an IProtoLogBuilder, so the serializer and the log agree on which fields count
 * as set.
 */
using System;
using Core.Connection.Protobuf.Common;
using Core.Framework.Extension.Time;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// protobuf-net maps each ProtoMember number to a wire field. The numbers, not the property
    /// names, identify data on the wire, so renumbering a member or reusing a number breaks
    /// exchange with peers that were built against the current numbering.
    /// </summary>
    [ProtoContract]
    public class ProtoCIDAutochartist : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds wire fields whose numbers match no member here, so they survive a read followed by
        /// a rewrite. It stays null until protobuf-net asks for it with createIfMissing set to
        /// true.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// The interface is implemented explicitly, so the extension data can only be reached
        /// through an IExtensible reference and stays off the class's public surface.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// Null means the field was never set or has been reset. The public getter turns null into
        /// "", so code that needs to know whether a value actually arrived must call
        /// ShouldSerializeResultUid rather than compare with the empty string.
        /// </summary>
        private string __pbn__ResultUid;
        /// <summary>
        /// The DefaultValue attribute declares the same fallback that the getter returns, which
        /// keeps the declared default and the value read back in step.
        /// </summary>
        [ProtoMember(1, Name = @"resultUid")]
        [global::System.ComponentModel.DefaultValue("")]
        public string ResultUid
        {
            get => __pbn__ResultUid ?? "";
            set => __pbn__ResultUid = value;
        }
        /// <summary>
        /// protobuf-net calls ShouldSerialize{Name} before writing a member, so only a field that
        /// has been set goes on the wire. An explicit assignment of "" is not null, so that empty
        /// string is still written.
        /// </summary>
        public bool ShouldSerializeResultUid() => __pbn__ResultUid != null;
        /// <summary>
        /// Returns the field to its unset state. After this it is not written, and Log receives
        /// false as its presence flag.
        /// </summary>
        public void ResetResultUid() => __pbn__ResultUid = null;

        private string __pbn__Pattern;
        [ProtoMember(2, Name = @"pattern")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Pattern
        {
            get => __pbn__Pattern ?? "";
            set => __pbn__Pattern = value;
        }
        public bool ShouldSerializePattern() => __pbn__Pattern != null;
        public void ResetPattern() => __pbn__Pattern = null;

        private string __pbn__Symbol;
        [ProtoMember(3, Name = @"symbol")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Symbol
        {
            get => __pbn__Symbol ?? "";
            set => __pbn__Symbol = value;
        }
        public bool ShouldSerializeSymbol() => __pbn__Symbol != null;
        public void ResetSymbol() => __pbn__Symbol = null;

        private string __pbn__Exchange;
        [ProtoMember(4, Name = @"exchange")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Exchange
        {
            get => __pbn__Exchange ?? "";
            set => __pbn__Exchange = value;
        }
        public bool ShouldSerializeExchange() => __pbn__Exchange != null;
        public void ResetExchange() => __pbn__Exchange = null;

        /// <summary>
        /// Value-type fields use Nullable backing stores for the same presence tracking. A fresh
        /// instance reads Direction as 0 with ShouldSerializeDirection false. After Direction = 0,
        /// the getter still reads 0, but the check becomes true and a zero is written.
        /// </summary>
        private int? __pbn__Direction;
        [ProtoMember(5, Name = @"direction")]
        public int Direction
        {
            get => __pbn__Direction ?? default;
            set => __pbn__Direction = value;
        }
        public bool ShouldSerializeDirection() => __pbn__Direction != null;
        public void ResetDirection() => __pbn__Direction = null;

        private int? __pbn__Initialtrend;
        [ProtoMember(6, Name = @"initialtrend")]
        public int Initialtrend
        {
            get => __pbn__Initialtrend ?? default;
            set => __pbn__Initialtrend = value;
        }
        public bool ShouldSerializeInitialtrend() => __pbn__Initialtrend != null;
        public void ResetInitialtrend() => __pbn__Initialtrend = null;

        private int? __pbn__Quality;
        [ProtoMember(7, Name = @"quality")]
        public int Quality
        {
            get => __pbn__Quality ?? default;
            set => __pbn__Quality = value;
        }
        public bool ShouldSerializeQuality() => __pbn__Quality != null;
        public void ResetQuality() => __pbn__Quality = null;

        private int? __pbn__Uniformity;
        [ProtoMember(8, Name = @"uniformity")]
        public int Uniformity
        {
            get => __pbn__Uniformity ?? default;
            set => __pbn__Uniformity = value;
        }
        public bool ShouldSerializeUniformity() => __pbn__Uniformity != null;
        public void ResetUniformity() => __pbn__Uniformity = null;

        private int? __pbn__Breakout;
        [ProtoMember(9, Name = @"breakout")]
        public int Breakout
        {
            get => __pbn__Breakout ?? default;
            set => __pbn__Breakout = value;
        }
        public bool ShouldSerializeBreakout() => __pbn__Breakout != null;
        public void ResetBreakout() => __pbn__Breakout = null;

        private int? __pbn__Clarity;
        [ProtoMember(10, Name = @"clarity")]
        public int Clarity
        {
            get => __pbn__Clarity ?? default;
            set => __pbn__Clarity = value;
        }
        public bool ShouldSerializeClarity() => __pbn__Clarity != null;
        public void ResetClarity() => __pbn__Clarity = null;

        private int? __pbn__Interval;
        [ProtoMember(11, Name = @"interval")]
        public int Interval
        {
            get => __pbn__Interval ?? default;
            set => __pbn__Interval = value;
        }
        public bool ShouldSerializeInterval() => __pbn__Interval != null;
        public void ResetInterval() => __pbn__Interval = null;

        /// <summary>
        /// Stored and sent as a plain long with no conversion. Only Log turns it into a date,
        /// through UnixTimeFormatHelper.
        /// </summary>
        private long? __pbn__PatternEndTime;
        [ProtoMember(12, Name = @"patternEndTime")]
        public long PatternEndTime
        {
            get => __pbn__PatternEndTime ?? default;
            set => __pbn__PatternEndTime = value;
        }
        public bool ShouldSerializePatternEndTime() => __pbn__PatternEndTime != null;
        public void ResetPatternEndTime() => __pbn__PatternEndTime = null;

        /// <summary>
        /// Doubles follow the same pattern. An unset value reads as 0.0 and can only be told apart
        /// from a real 0.0 through ShouldSerializeVolumeIncrease.
        /// </summary>
        private double? __pbn__VolumeIncrease;
        [ProtoMember(13, Name = @"volumeIncrease")]
        public double VolumeIncrease
        {
            get => __pbn__VolumeIncrease ?? default;
            set => __pbn__VolumeIncrease = value;
        }
        public bool ShouldSerializeVolumeIncrease() => __pbn__VolumeIncrease != null;
        public void ResetVolumeIncrease() => __pbn__VolumeIncrease = null;

        private double? __pbn__Predictionpricefrom;
        [ProtoMember(14, Name = @"predictionpricefrom")]
        public double Predictionpricefrom
        {
            get => __pbn__Predictionpricefrom ?? default;
            set => __pbn__Predictionpricefrom = value;
        }
        public bool ShouldSerializePredictionpricefrom() => __pbn__Predictionpricefrom != null;
        public void ResetPredictionpricefrom() => __pbn__Predictionpricefrom = null;

        private string __pbn__Trend;
        [ProtoMember(15, Name = @"trend")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Trend
        {
            get => __pbn__Trend ?? "";
            set => __pbn__Trend = value;
        }
        public bool ShouldSerializeTrend() => __pbn__Trend != null;
        public void ResetTrend() => __pbn__Trend = null;

        private int? __pbn__Length;
        [ProtoMember(16, Name = @"length")]
        public int Length
        {
            get => __pbn__Length ?? default;
            set => __pbn__Length = value;
        }
        public bool ShouldSerializeLength() => __pbn__Length != null;
        public void ResetLength() => __pbn__Length = null;

        private int? __pbn__Age;
        [ProtoMember(17, Name = @"age")]
        public int Age
        {
            get => __pbn__Age ?? default;
            set => __pbn__Age = value;
        }
        public bool ShouldSerializeAge() => __pbn__Age != null;
        public void ResetAge() => __pbn__Age = null;

        private string __pbn__Url;
        [ProtoMember(18, Name = @"url")]
        [global::System.ComponentModel.DefaultValue("")]
        public string Url
        {
            get => __pbn__Url ?? "";
            set => __pbn__Url = value;
        }
        public bool ShouldSerializeUrl() => __pbn__Url != null;
        public void ResetUrl() => __pbn__Url = null;

        private double? __pbn__Pricesymmetry;
        [ProtoMember(19, Name = @"pricesymmetry")]
        public double Pricesymmetry
        {
            get => __pbn__Pricesymmetry ?? default;
            set => __pbn__Pricesymmetry = value;
        }
        public bool ShouldSerializePricesymmetry() => __pbn__Pricesymmetry != null;
        public void ResetPricesymmetry() => __pbn__Pricesymmetry = null;

        private double? __pbn__Timesymmetry;
        [ProtoMember(20, Name = @"timesymmetry")]
        public double Timesymmetry
        {
            get => __pbn__Timesymmetry ?? default;
            set => __pbn__Timesymmetry = value;
        }
        public bool ShouldSerializeTimesymmetry() => __pbn__Timesymmetry != null;
        public void ResetTimesymmetry() => __pbn__Timesymmetry = null;

        /// <summary>
        /// The Target members take consecutive field numbers 21 to 27, while the numbers in their
        /// names run 3, 5, 6, 7, 10, 12, 16. A name suffix has no tie to the wire number.
        /// </summary>
        private double? __pbn__Target3;
        [ProtoMember(21, Name = @"target3")]
        public double Target3
        {
            get => __pbn__Target3 ?? default;
            set => __pbn__Target3 = value;
        }
        public bool ShouldSerializeTarget3() => __pbn__Target3 != null;
        public void ResetTarget3() => __pbn__Target3 = null;

        private double? __pbn__Target5;
        [ProtoMember(22, Name = @"target5")]
        public double Target5
        {
            get => __pbn__Target5 ?? default;
            set => __pbn__Target5 = value;
        }
        public bool ShouldSerializeTarget5() => __pbn__Target5 != null;
        public void ResetTarget5() => __pbn__Target5 = null;

        private double? __pbn__Target6;
        [ProtoMember(23, Name = @"target6")]
        public double Target6
        {
            get => __pbn__Target6 ?? default;
            set => __pbn__Target6 = value;
        }
        public bool ShouldSerializeTarget6() => __pbn__Target6 != null;
        public void ResetTarget6() => __pbn__Target6 = null;

        private double? __pbn__Target7;
        [ProtoMember(24, Name = @"target7")]
        public double Target7
        {
            get => __pbn__Target7 ?? default;
            set => __pbn__Target7 = value;
        }
        public bool ShouldSerializeTarget7() => __pbn__Target7 != null;
        public void ResetTarget7() => __pbn__Target7 = null;

        private double? __pbn__Target10;
        [ProtoMember(25, Name = @"target10")]
        public double Target10
        {
            get => __pbn__Target10 ?? default;
            set => __pbn__Target10 = value;
        }
        public bool ShouldSerializeTarget10() => __pbn__Target10 != null;
        public void ResetTarget10() => __pbn__Target10 = null;

        private double? __pbn__Target12;
        [ProtoMember(26, Name = @"target12")]
        public double Target12
        {
            get => __pbn__Target12 ?? default;
            set => __pbn__Target12 = value;
        }
        public bool ShouldSerializeTarget12() => __pbn__Target12 != null;
        public void ResetTarget12() => __pbn__Target12 = null;

        private double? __pbn__Target16;
        [ProtoMember(27, Name = @"target16")]
        public double Target16
        {
            get => __pbn__Target16 ?? default;
            set => __pbn__Target16 = value;
        }
        public bool ShouldSerializeTarget16() => __pbn__Target16 != null;
        public void ResetTarget16() => __pbn__Target16 = null;

        private double? __pbn__Price;
        [ProtoMember(28, Name = @"price")]
        public double Price
        {
            get => __pbn__Price ?? default;
            set => __pbn__Price = value;
        }
        public bool ShouldSerializePrice() => __pbn__Price != null;
        public void ResetPrice() => __pbn__Price = null;

        /// <summary>
        /// Unset Type falls back to CHART, as the DefaultValue attribute declares. On a fresh
        /// instance, reading Type gives CHART with ShouldSerializeType false. Assigning CHART
        /// explicitly makes the check true and puts the value on the wire.
        /// </summary>
        private ProtoCIDAutochartistType? __pbn__Type;
        [ProtoMember(29, Name = @"type")]
        [global::System.ComponentModel.DefaultValue(ProtoCIDAutochartistType.CHART)]
        public ProtoCIDAutochartistType Type
        {
            get => __pbn__Type ?? ProtoCIDAutochartistType.CHART;
            set => __pbn__Type = value;
        }
        /// <summary>
        /// This tests the backing field, not the value, so it can return false even though the Type
        /// getter is returning CHART.
        /// </summary>
        public bool ShouldSerializeType() => __pbn__Type != null;
        public void ResetType() => __pbn__Type = null;

        /// <summary>
        /// Passes every field to the log builder as a value, its presence flag and a label. The
        /// flags come from the same ShouldSerialize checks that decide what protobuf-net writes.
        /// Entries run in alphabetical order of property name rather than field number. A newly
        /// added member reaches the log only if a matching line is added to this chain.
        /// </summary>
        public void Log(IProtoLogBuilder protoLogger)
        {
            // PatternEndTime appears twice, first raw under a "(Unix)" label and then converted by
            // GetDateTimeFromSeconds under a "(UTC)" label. Both entries carry the same presence
            // flag, and the conversion runs even when the field is unset, in which case it
            // converts the getter's 0.
            protoLogger
                .Property(Age, ShouldSerializeAge(), nameof(Age))
                .Property(Breakout, ShouldSerializeBreakout(), nameof(Breakout))
                .Property(Clarity, ShouldSerializeClarity(), nameof(Clarity))
                .Property(Direction, ShouldSerializeDirection(), nameof(Direction))
                .Property(Exchange, ShouldSerializeExchange(), nameof(Exchange))
                .Property(Initialtrend, ShouldSerializeInitialtrend(), nameof(Initialtrend))
                .Property(Interval, ShouldSerializeInterval(), nameof(Interval))
                .Property(Length, ShouldSerializeLength(), nameof(Length))
                .Property(Pattern, ShouldSerializePattern(), nameof(Pattern))
                .Property(PatternEndTime, ShouldSerializePatternEndTime(), $"{nameof(PatternEndTime)} (Unix)")
                .Property(UnixTimeFormatHelper.GetDateTimeFromSeconds(PatternEndTime), ShouldSerializePatternEndTime(), $"{nameof(PatternEndTime)} (UTC)")
                .Property(Predictionpricefrom, ShouldSerializePredictionpricefrom(), nameof(Predictionpricefrom))
                .Property(Price, ShouldSerializePrice(), nameof(Price))
                .Property(Pricesymmetry, ShouldSerializePricesymmetry(), nameof(Pricesymmetry))
                .Property(Quality, ShouldSerializeQuality(), nameof(Quality))
                .Property(ResultUid, ShouldSerializeResultUid(), nameof(ResultUid))
                .Property(Symbol, ShouldSerializeSymbol(), nameof(Symbol))
                .Property(Target10, ShouldSerializeTarget10(), nameof(Target10))
                .Property(Target12, ShouldSerializeTarget12(), nameof(Target12))
                .Property(Target16, ShouldSerializeTarget16(), nameof(Target16))
                .Property(Target3, ShouldSerializeTarget3(), nameof(Target3))
                .Property(Target5, ShouldSerializeTarget5(), nameof(Target5))
                .Property(Target6, ShouldSerializeTarget6(), nameof(Target6))
                .Property(Target7, ShouldSerializeTarget7(), nameof(Target7))
                .Property(Timesymmetry, ShouldSerializeTimesymmetry(), nameof(Timesymmetry))
                .Property(Trend, ShouldSerializeTrend(), nameof(Trend))
                .Property(Type, ShouldSerializeType(), nameof(Type))
                .Property(Uniformity, ShouldSerializeUniformity(), nameof(Uniformity))
                .Property(Url, ShouldSerializeUrl(), nameof(Url))
                .Property(VolumeIncrease, ShouldSerializeVolumeIncrease(), nameof(VolumeIncrease));
        }
    }
}
