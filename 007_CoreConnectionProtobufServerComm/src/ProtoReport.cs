/*
 * Describes a report definition as a protobuf-net message: identity, name, description, an enabled
 * flag, a generating rate, an optional sending time, target groups, email recipients and several
 * optional flags. Optional single-valued members use nullable backing fields that their
 * ShouldSerialize methods check. Groups and Emails are repeated members. Log passes every member
 * to the builder, the lists through ListProperty and the optional values together with their
 * presence flags.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoReport : IExtensible, ILoggableProtoObject
    {
        /// <summary>
        /// Holds undeclared fields read from the wire so they survive serialization again.
        /// </summary>
        private IExtension __pbn__extensionData;
        /// <summary>
        /// Each nullable field stays null until its property is set or read from the wire; the
        /// matching Reset method sets it back to null.
        /// </summary>
        private long? __pbn__SendingTime;
        private string __pbn__Currency;
        private bool? __pbn__IncludeLP;
        private bool? __pbn__IncludeTeldalio;
        private bool? __pbn__SendEmptyStatements;
        private bool? __pbn__ForcedSending;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  
        [ProtoMember(1,Name = "id",IsRequired = true)]
        public long Id { get; set;}
  
        /// <summary>
        /// Name and Description are required strings with plain auto-properties, so unlike Currency
        /// they read as null, not "", when never assigned.
        /// </summary>
        [ProtoMember(2,Name = "name",IsRequired = true)]
        public string Name { get; set;}
  
        [ProtoMember(3,Name = "description",IsRequired = true)]
        public string Description { get; set;}
  
        [ProtoMember(4,Name = "enabled",IsRequired = true)]
        public bool Enabled { get; set;}
  
        [ProtoMember(5,Name = "generatingRate",IsRequired = true)]
        public ProtoGeneratingRate GeneratingRate { get; set;}
  
        /// <summary>
        /// SendingTime reads as 0 both when absent and when set to 0; ShouldSerializeSendingTime is
        /// the only way to tell the two apart.
        /// </summary>
        [ProtoMember(6,Name = "sendingTime",IsRequired = false)]
        public long SendingTime
        {
            get { return __pbn__SendingTime.GetValueOrDefault(); }
            set { __pbn__SendingTime = value; }
        }
        public bool ShouldSerializeSendingTime() => __pbn__SendingTime != null;
        public void ResetSendingTime() => __pbn__SendingTime = null;
  
        /// <summary>
        /// Groups has a public setter and starts as null. Emails is a getter-only list created with
        /// the object that protobuf-net fills by appending, so Emails is never null.
        /// </summary>
        [ProtoMember(7,Name = "groups",IsRequired = false)]
        public long[] Groups { get; set;}

        [ProtoMember(8,Name = "emails",IsRequired = false)]
        public List<string> Emails { get; } = new List<string>();
  
        [ProtoMember(9,Name = "currency",IsRequired = false)]
        [System.ComponentModel.DefaultValue("")]
        public string Currency
        {
            get { return __pbn__Currency ?? ""; }
            set { __pbn__Currency = value; }
        }
        public bool ShouldSerializeCurrency() => __pbn__Currency != null;
        public void ResetCurrency() => __pbn__Currency = null;
  
        [ProtoMember(10,Name = "includeLP",IsRequired = false)]
        public bool IncludeLP
        {
            get { return __pbn__IncludeLP.GetValueOrDefault(); }
            set { __pbn__IncludeLP = value; }
        }
        public bool ShouldSerializeIncludeLP() => __pbn__IncludeLP != null;
        public void ResetIncludeLP() => __pbn__IncludeLP = null;
  
        [ProtoMember(11,Name = "includeTeldalio",IsRequired = false)]
        public bool IncludeTeldalio
        {
            get { return __pbn__IncludeTeldalio.GetValueOrDefault(); }
            set { __pbn__IncludeTeldalio = value; }
        }
        public bool ShouldSerializeIncludeTeldalio() => __pbn__IncludeTeldalio != null;
        public void ResetIncludeTeldalio() => __pbn__IncludeTeldalio = null;
  
        /// <summary>
        /// AllGroups is required and always written, separately from whatever Groups holds.
        /// </summary>
        [ProtoMember(12,Name = "allGroups",IsRequired = true)]
        public bool AllGroups { get; set;}
  
        [ProtoMember(13,Name = "sendEmptyStatements",IsRequired = false)]
        public bool SendEmptyStatements
        {
            get { return __pbn__SendEmptyStatements.GetValueOrDefault(); }
            set { __pbn__SendEmptyStatements = value; }
        }
        public bool ShouldSerializeSendEmptyStatements() => __pbn__SendEmptyStatements != null;
        public void ResetSendEmptyStatements() => __pbn__SendEmptyStatements = null;
  
        /// <summary>
        /// ForcedSending = false is still written once set; it is left out only after a reset or
        /// when never assigned.
        /// </summary>
        [ProtoMember(14,Name = "forcedSending",IsRequired = false)]
        public bool ForcedSending
        {
            get { return __pbn__ForcedSending.GetValueOrDefault(); }
            set { __pbn__ForcedSending = value; }
        }
        public bool ShouldSerializeForcedSending() => __pbn__ForcedSending != null;
        public void ResetForcedSending() => __pbn__ForcedSending = null;

        public void Log(IProtoLogBuilder builder)
        {
            // Members appear in alphabetical order of their names. Groups goes to ListProperty as
            // it stands, so the builder receives null when it was never assigned.
            builder.Property(AllGroups, "AllGroups")
                .Property(Currency, ShouldSerializeCurrency(), "Currency")
                .Property(Description, "Description")
                .ListProperty(Emails, "Emails")
                .Property(Enabled, "Enabled")
                .Property(ForcedSending, ShouldSerializeForcedSending(), "ForcedSending")
                .Property(GeneratingRate, "GeneratingRate")
                .ListProperty(Groups, "Groups")
                .Property(Id, "Id")
                .Property(IncludeLP, ShouldSerializeIncludeLP(), "IncludeLP")
                .Property(IncludeTeldalio, ShouldSerializeIncludeTeldalio(), "IncludeTeldalio")
                .Property(Name, "Name")
                .Property(SendEmptyStatements, ShouldSerializeSendEmptyStatements(), "SendEmptyStatements")
                .Property(SendingTime, ShouldSerializeSendingTime(), "SendingTime");
        }

    }
}
