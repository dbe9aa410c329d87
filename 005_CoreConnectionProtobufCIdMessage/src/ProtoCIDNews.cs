/*
 * Describes one news item as a protobuf-net contract: six required fields (timestamp, country,
 * type, currency, name, volatility) and eight optional ones covering text, results, an id and an
 * all-day flag. Each optional field keeps a nullable backing field, so its getter can return a
 * plain default while the matching ShouldSerialize method still reports whether a value was ever
 * assigned. Log passes those same flags to the IProtoLogBuilder, so the logger marks an optional
 * field present exactly when serialization would write it. The Reset methods put a field back into
 * the unset state.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDNews : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, IsRequired = true, Name = @"timestamp")]
        public long Timestamp { get; set; }

        [ProtoMember(2, IsRequired = true, Name = @"country")]
        public string Country { get; set; }

        [ProtoMember(3, IsRequired = true, Name = @"newsType")]
        public ProtoCIDNewsType NewsType { get; set; } = ProtoCIDNewsType.INTEREST_RATES;

        [ProtoMember(4, IsRequired = true, Name = @"currency")]
        public string Currency { get; set; }

        [ProtoMember(5, IsRequired = true, Name = @"name")]
        public string Name { get; set; }

        [ProtoMember(6, IsRequired = true, Name = @"volatility")]
        public int Volatility { get; set; }

        /// <summary>
        /// Unset reads as "" and is skipped; assigning "" explicitly makes
        /// ShouldSerializeDescription true, so the empty string is then written. Unit,
        /// HtmlDescription and IdNews follow the same rule.
        /// </summary>
        private string _description;
        [ProtoMember(7, Name = @"description")]
        [DefaultValue("")]
        public string Description
        {
            get => _description  ?? "";
            set => _description = value;
        }
        public bool ShouldSerializeDescription() => _description != null;
        public void ResetDescription() => _description = null;

        private string _unit;
        [ProtoMember(8, Name = @"unit")]
        [DefaultValue("")]
        public string Unit
        {
            get => _unit  ?? "";
            set => _unit = value;
        }
        public bool ShouldSerializeUnit() => _unit != null;
        public void ResetUnit() => _unit = null;

        /// <summary>
        /// For ActualResult, ConsensusResult and PreviousResult, an unset value and an explicit 0.0
        /// both read as 0.0 through the getter. Only the matching ShouldSerialize method tells them
        /// apart, so a caller that must know whether a result was set has to check it rather than
        /// the value.
        /// </summary>
        private double? _actualResult;
        [ProtoMember(9, Name = @"actualResult")]
        public double ActualResult
        {
            get => _actualResult ?? default(double);
            set => _actualResult = value;
        }
        public bool ShouldSerializeActualResult() => _actualResult != null;
        public void ResetActualResult() => _actualResult = null;

        private double? _consensusResult;
        [ProtoMember(10, Name = @"consensusResult")]
        public double ConsensusResult
        {
            get => _consensusResult ?? default(double);
            set => _consensusResult = value;
        }
        public bool ShouldSerializeConsensusResult() => _consensusResult != null;
        public void ResetConsensusResult() => _consensusResult = null;

        private double? _previousResult;
        [ProtoMember(11, Name = @"previousResult")]
        public double PreviousResult
        {
            get => _previousResult ?? default(double);
            set => _previousResult = value;
        }
        public bool ShouldSerializePreviousResult() => _previousResult != null;
        public void ResetPreviousResult() => _previousResult = null;

        private string _htmlDescription;
        [ProtoMember(12, Name = @"htmlDescription")]
        [DefaultValue("")]
        public string HtmlDescription
        {
            get => _htmlDescription  ?? "";
            set => _htmlDescription = value;
        }
        public bool ShouldSerializeHtmlDescription() => _htmlDescription != null;
        public void ResetHtmlDescription() => _htmlDescription = null;

        private string _idNews;
        [ProtoMember(13, Name = @"idNews")]
        [DefaultValue("")]
        public string IdNews
        {
            get => _idNews  ?? "";
            set => _idNews = value;
        }
        public bool ShouldSerializeIdNews() => _idNews != null;
        public void ResetIdNews() => _idNews = null;

        /// <summary>
        /// Unset and false both read as false; ShouldSerializeIsAllDay turns true after any
        /// assignment, including false.
        /// </summary>
        private bool? _isAllDay;
        [ProtoMember(14, Name = @"isAllDay")]
        public bool IsAllDay
        {
            get => _isAllDay ?? default(bool);
            set => _isAllDay = value;
        }
        public bool ShouldSerializeIsAllDay() => _isAllDay != null;
        public void ResetIsAllDay() => _isAllDay = null;

        /// <summary>
        /// Fields are passed in alphabetical order of their names, not tag order. Timestamp alone
        /// goes through TimestampProperty, and the required members are logged without a presence
        /// flag.
        /// </summary>
        public void Log(IProtoLogBuilder builder)
        {
            builder
                .Property(ActualResult, ShouldSerializeActualResult(), nameof(ActualResult))
                .Property(ConsensusResult, ShouldSerializeConsensusResult(), nameof(ConsensusResult))
                .Property(Country, nameof(Country))
                .Property(Currency, nameof(Currency))
                .Property(Description, ShouldSerializeDescription(), nameof(Description))
                .Property(HtmlDescription, ShouldSerializeHtmlDescription(), nameof(HtmlDescription))
                .Property(IdNews, ShouldSerializeIdNews(), nameof(IdNews))
                .Property(IsAllDay, ShouldSerializeIsAllDay(), nameof(IsAllDay))
                .Property(Name, nameof(Name))
                .Property(NewsType, nameof(NewsType))
                .Property(PreviousResult, ShouldSerializePreviousResult(), nameof(PreviousResult))
                .TimestampProperty(Timestamp, nameof(Timestamp))
                .Property(Unit, ShouldSerializeUnit(), nameof(Unit))
                .Property(Volatility, nameof(Volatility));
        }
    }
}
