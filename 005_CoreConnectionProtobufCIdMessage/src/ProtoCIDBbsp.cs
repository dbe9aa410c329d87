/*
 * Defines three protobuf-net message contracts that carry data over this connection layer and can
 * describe themselves to a log builder. Each optional scalar field lives in a nullable backing
 * field. The public getter turns null into a default, and the setter marks the field as present.
 * ShouldSerializeX reports presence so protobuf-net writes only fields that were set, and ResetX
 * makes the field absent again. Each class's Log method passes its properties in a fixed order to
 * a chaining IProtoLogBuilder, with each value, its name and, for optional fields, its presence
 * flag.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Core.Connection.Protobuf.CId.Messages
{
	#region Messages

	/// <summary>
	/// Fields 1 to 3 are marked required and use plain auto-properties with no presence tracking;
	/// fields 4 to 25 are optional. A required string left unassigned stays null here, while an
	/// optional string reads back as "".
	/// </summary>
	[ProtoContract]
	public class ProtoCIDBbsp : IExtensible, ILoggableProtoObject
	{
		/// <summary>
		/// Holds fields read from the wire that match no ProtoMember in this class, so they can be
		/// written back out. GetExtensionObject creates it on first need only when createIfMissing
		/// is true; otherwise the existing value, possibly null, is returned.
		/// </summary>
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// Id, Symbol and Date have no ShouldSerialize or Reset method, so protobuf-net decides to
		/// write them without a presence check, and Log passes them without a presence flag.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"id")]
		public long Id { get; set; }

		[ProtoMember(2, IsRequired = true, Name = @"symbol")]
		public string Symbol { get; set; }

		/// <summary>
		/// Date is carried as a string, not a DateTime; nothing in this class parses or checks its
		/// format.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"date")]
		public string Date { get; set; }

		/// <summary>
		/// Reading Term when it was never set gives default(ProtoCIDAnalyticalDataTargetTerm)
		/// through GetValueOrDefault, which is the member whose numeric value is zero. Call
		/// ShouldSerializeTerm to tell an unset Term from one that was explicitly set.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"term")]
		[DefaultValue(ProtoCIDAnalyticalDataTargetTerm.INTRADAY)]
		public ProtoCIDAnalyticalDataTargetTerm Term
		{
			get => __pbn__Term.GetValueOrDefault();
			set => __pbn__Term = value;
		}

		/// <summary>
		/// Presence comes from the nullable field, not from comparing values, so assigning any
		/// value makes this return true, and that value is then written. ResetTerm clears the
		/// field, so it is left off the wire and reads back as the zero value.
		/// </summary>
		public bool ShouldSerializeTerm() => __pbn__Term != null;
		public void ResetTerm() => __pbn__Term = null;
		private ProtoCIDAnalyticalDataTargetTerm? __pbn__Term;

		[ProtoMember(5, IsRequired = false, Name = @"directional")]
		[DefaultValue(ProtoCIDBbspDirectional.LONG)]
		public ProtoCIDBbspDirectional Directional
		{
			get => __pbn__Directional.GetValueOrDefault();
			set => __pbn__Directional = value;
		}

		public bool ShouldSerializeDirectional() => __pbn__Directional != null;
		public void ResetDirectional() => __pbn__Directional = null;
		private ProtoCIDBbspDirectional? __pbn__Directional;

		[ProtoMember(6, IsRequired = false, Name = @"title")]
		[DefaultValue("")]
		public string Title
		{
			// A null backing field means absent. The getter maps it to "" so callers never see
			// null, and assigning null through the setter makes the field absent again, the same
			// as ResetTitle.
			get => __pbn__Title ?? "";
			set => __pbn__Title = value;
		}

		public bool ShouldSerializeTitle() => __pbn__Title != null;
		public void ResetTitle() => __pbn__Title = null;
		private string __pbn__Title;

		[ProtoMember(7, IsRequired = false, Name = @"description")]
		[DefaultValue("")]
		public string Description
		{
			get => __pbn__Description ?? "";
			set => __pbn__Description = value;
		}

		public bool ShouldSerializeDescription() => __pbn__Description != null;
		public void ResetDescription() => __pbn__Description = null;
		private string __pbn__Description;

		[ProtoMember(8, IsRequired = false, Name = @"image")]
		[DefaultValue("")]
		public string Image
		{
			get => __pbn__Image ?? "";
			set => __pbn__Image = value;
		}

		public bool ShouldSerializeImage() => __pbn__Image != null;
		public void ResetImage() => __pbn__Image = null;
		private string __pbn__Image;

		[ProtoMember(9, IsRequired = false, Name = @"format")]
		[DefaultValue(ProtoCIDBbspImageFormat.GIF)]
		public ProtoCIDBbspImageFormat Format
		{
			get => __pbn__Format.GetValueOrDefault();
			set => __pbn__Format = value;
		}

		public bool ShouldSerializeFormat() => __pbn__Format != null;
		public void ResetFormat() => __pbn__Format = null;
		private ProtoCIDBbspImageFormat? __pbn__Format;

		/// <summary>
		/// The getter returns 0 when the field is absent, so a stored 0 and a missing value look
		/// the same through it. Only ShouldSerializeIdOriginal tells them apart: after IdOriginal =
		/// 0 it returns true and the zero is written.
		/// </summary>
		[ProtoMember(10, IsRequired = false, Name = @"idOriginal")]
		public long IdOriginal
		{
			get => __pbn__IdOriginal ?? 0L;
			set => __pbn__IdOriginal = value;
		}

		public bool ShouldSerializeIdOriginal() => __pbn__IdOriginal != null;
		public void ResetIdOriginal() => __pbn__IdOriginal = null;
		private long? __pbn__IdOriginal;

		[ProtoMember(11, IsRequired = false, Name = @"descriptionUpdate")]
		[DefaultValue("")]
		public string DescriptionUpdate
		{
			get => __pbn__DescriptionUpdate ?? "";
			set => __pbn__DescriptionUpdate = value;
		}

		public bool ShouldSerializeDescriptionUpdate() => __pbn__DescriptionUpdate != null;
		public void ResetDescriptionUpdate() => __pbn__DescriptionUpdate = null;
		private string __pbn__DescriptionUpdate;

		[ProtoMember(12, IsRequired = false, Name = @"rating")]
		[DefaultValue("")]
		public string Rating
		{
			get => __pbn__Rating ?? "";
			set => __pbn__Rating = value;
		}

		public bool ShouldSerializeRating() => __pbn__Rating != null;
		public void ResetRating() => __pbn__Rating = null;
		private string __pbn__Rating;

		/// <summary>
		/// Pivot through ConfirmationLevel, fields 13 to 25, all follow the same nullable-double
		/// pattern. An unset value reads as 0D and is not written, while an explicitly assigned 0.0
		/// is written.
		/// </summary>
		[ProtoMember(13, IsRequired = false, Name = @"pivot")]
		public double Pivot
		{
			get => __pbn__Pivot ?? 0D;
			set => __pbn__Pivot = value;
		}

		public bool ShouldSerializePivot() => __pbn__Pivot != null;
		public void ResetPivot() => __pbn__Pivot = null;
		private double? __pbn__Pivot;

		[ProtoMember(14, IsRequired = false, Name = @"entry")]
		public double Entry
		{
			get => __pbn__Entry ?? 0D;
			set => __pbn__Entry = value;
		}

		public bool ShouldSerializeEntry() => __pbn__Entry != null;
		public void ResetEntry() => __pbn__Entry = null;
		private double? __pbn__Entry;

		[ProtoMember(15, IsRequired = false, Name = @"target")]
		public double Target
		{
			get => __pbn__Target ?? 0D;
			set => __pbn__Target = value;
		}

		public bool ShouldSerializeTarget() => __pbn__Target != null;
		public void ResetTarget() => __pbn__Target = null;
		private double? __pbn__Target;

		[ProtoMember(16, IsRequired = false, Name = @"targetMin")]
		public double TargetMin
		{
			get => __pbn__TargetMin ?? 0D;
			set => __pbn__TargetMin = value;
		}

		public bool ShouldSerializeTargetMin() => __pbn__TargetMin != null;
		public void ResetTargetMin() => __pbn__TargetMin = null;
		private double? __pbn__TargetMin;

		[ProtoMember(17, IsRequired = false, Name = @"targetMax")]
		public double TargetMax
		{
			get => __pbn__TargetMax ?? 0D;
			set => __pbn__TargetMax = value;
		}

		public bool ShouldSerializeTargetMax() => __pbn__TargetMax != null;
		public void ResetTargetMax() => __pbn__TargetMax = null;
		private double? __pbn__TargetMax;

		[ProtoMember(18, IsRequired = false, Name = @"targetAlt")]
		public double TargetAlt
		{
			get => __pbn__TargetAlt ?? 0D;
			set => __pbn__TargetAlt = value;
		}

		public bool ShouldSerializeTargetAlt() => __pbn__TargetAlt != null;
		public void ResetTargetAlt() => __pbn__TargetAlt = null;
		private double? __pbn__TargetAlt;

		[ProtoMember(19, IsRequired = false, Name = @"support")]
		public double Support
		{
			get => __pbn__Support ?? 0D;
			set => __pbn__Support = value;
		}

		public bool ShouldSerializeSupport() => __pbn__Support != null;
		public void ResetSupport() => __pbn__Support = null;
		private double? __pbn__Support;

		[ProtoMember(20, IsRequired = false, Name = @"support2")]
		public double Support2
		{
			get => __pbn__Support2 ?? 0D;
			set => __pbn__Support2 = value;
		}

		public bool ShouldSerializeSupport2() => __pbn__Support2 != null;
		public void ResetSupport2() => __pbn__Support2 = null;
		private double? __pbn__Support2;

		[ProtoMember(21, IsRequired = false, Name = @"support3")]
		public double Support3
		{
			get => __pbn__Support3 ?? 0D;
			set => __pbn__Support3 = value;
		}

		public bool ShouldSerializeSupport3() => __pbn__Support3 != null;
		public void ResetSupport3() => __pbn__Support3 = null;
		private double? __pbn__Support3;

		[ProtoMember(22, IsRequired = false, Name = @"resist")]
		public double Resist
		{
			get => __pbn__Resist ?? 0D;
			set => __pbn__Resist = value;
		}

		public bool ShouldSerializeResist() => __pbn__Resist != null;
		public void ResetResist() => __pbn__Resist = null;
		private double? __pbn__Resist;

		[ProtoMember(23, IsRequired = false, Name = @"resist2")]
		public double Resist2
		{
			get => __pbn__Resist2 ?? 0D;
			set => __pbn__Resist2 = value;
		}

		public bool ShouldSerializeResist2() => __pbn__Resist2 != null;
		public void ResetResist2() => __pbn__Resist2 = null;
		private double? __pbn__Resist2;

		[ProtoMember(24, IsRequired = false, Name = @"resist3")]
		public double Resist3
		{
			get => __pbn__Resist3 ?? 0D;
			set => __pbn__Resist3 = value;
		}

		public bool ShouldSerializeResist3() => __pbn__Resist3 != null;
		public void ResetResist3() => __pbn__Resist3 = null;
		private double? __pbn__Resist3;

		[ProtoMember(25, IsRequired = false, Name = @"confirmationLevel")]
		public double ConfirmationLevel
		{
			get => __pbn__ConfirmationLevel ?? 0D;
			set => __pbn__ConfirmationLevel = value;
		}

		public bool ShouldSerializeConfirmationLevel() => __pbn__ConfirmationLevel != null;
		public void ResetConfirmationLevel() => __pbn__ConfirmationLevel = null;
		private double? __pbn__ConfirmationLevel;

		/// <summary>
		/// Passes every property to the builder in alphabetical order by name, not by field number,
		/// and each call's return value receives the next call. Optional fields go with their
		/// ShouldSerialize result so the builder can see presence; the required Id, Symbol and Date
		/// go without one. Image alone goes through StringProperty, with an extra argument of 10.
		/// </summary>
		public void Log(IProtoLogBuilder builder)
		{
			builder.Property(ConfirmationLevel, ShouldSerializeConfirmationLevel(), nameof(ConfirmationLevel))
				.Property(Date, nameof(Date))
				.Property(Description, ShouldSerializeDescription(), nameof(Description))
				.Property(DescriptionUpdate, ShouldSerializeDescriptionUpdate(), nameof(DescriptionUpdate))
				.Property(Directional, ShouldSerializeDirectional(), nameof(Directional))
				.Property(Entry, ShouldSerializeEntry(), nameof(Entry))
				.Property(Format, ShouldSerializeFormat(), nameof(Format))
				.Property(Id, nameof(Id))
				.Property(IdOriginal, ShouldSerializeIdOriginal(), nameof(IdOriginal))
				.StringProperty(Image, ShouldSerializeImage(), nameof(Image), 10)
				.Property(Pivot, ShouldSerializePivot(), nameof(Pivot))
				.Property(Rating, ShouldSerializeRating(), nameof(Rating))
				.Property(Resist, ShouldSerializeResist(), nameof(Resist))
				.Property(Resist2, ShouldSerializeResist2(), nameof(Resist2))
				.Property(Resist3, ShouldSerializeResist3(), nameof(Resist3))
				.Property(Support, ShouldSerializeSupport(), nameof(Support))
				.Property(Support2, ShouldSerializeSupport2(), nameof(Support2))
				.Property(Support3, ShouldSerializeSupport3(), nameof(Support3))
				.Property(Symbol, nameof(Symbol))
				.Property(Target, ShouldSerializeTarget(), nameof(Target))
				.Property(TargetAlt, ShouldSerializeTargetAlt(), nameof(TargetAlt))
				.Property(TargetMax, ShouldSerializeTargetMax(), nameof(TargetMax))
				.Property(TargetMin, ShouldSerializeTargetMin(), nameof(TargetMin))
				.Property(Term, ShouldSerializeTerm(), nameof(Term))
				.Property(Title, ShouldSerializeTitle(), nameof(Title));
		}
	}
	/// <summary>
	/// Every field here, including Id and Symbol, is optional, so each scalar field tracks presence
	/// through a nullable backing field. Field 8 is a repeated string list.
	/// </summary>
	[ProtoContract]
	public class ProtoCIDTradingCentral : IExtensible, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		[ProtoMember(1, IsRequired = false, Name = @"id")]
		public long Id
		{
			get => __pbn__Id ?? 0L;
			set => __pbn__Id = value;
		}

		public bool ShouldSerializeId() => __pbn__Id != null;
		public void ResetId() => __pbn__Id = null;
		private long? __pbn__Id;

		/// <summary>
		/// Optional here, unlike ProtoCIDBbsp.Symbol. An unset Symbol reads as "" and is left out
		/// when the message is serialized.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"symbol")]
		[DefaultValue("")]
		public string Symbol
		{
			get => __pbn__Symbol ?? "";
			set => __pbn__Symbol = value;
		}

		public bool ShouldSerializeSymbol() => __pbn__Symbol != null;
		public void ResetSymbol() => __pbn__Symbol = null;
		private string __pbn__Symbol;

		/// <summary>
		/// Follows the same enum pattern as Term: unset reads as the enum's zero value, and
		/// ShouldSerializeType tells unset from explicitly set.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name = @"type")]
		[DefaultValue(ProtoCIDTradingCentralType.TECHNICAL_ANALYSIS)]
		public ProtoCIDTradingCentralType Type
		{
			get => __pbn__Type.GetValueOrDefault();
			set => __pbn__Type = value;
		}

		public bool ShouldSerializeType() => __pbn__Type != null;
		public void ResetType() => __pbn__Type = null;
		private ProtoCIDTradingCentralType? __pbn__Type;

		[ProtoMember(4, IsRequired = false, Name = @"term")]
		[DefaultValue(ProtoCIDAnalyticalDataTargetTerm.INTRADAY)]
		public ProtoCIDAnalyticalDataTargetTerm Term
		{
			get => __pbn__Term.GetValueOrDefault();
			set => __pbn__Term = value;
		}

		public bool ShouldSerializeTerm() => __pbn__Term != null;
		public void ResetTerm() => __pbn__Term = null;
		private ProtoCIDAnalyticalDataTargetTerm? __pbn__Term;

		/// <summary>
		/// Feeds the private DateTime property below, which passes Timestamp to
		/// UnixTimeFormatHelper.GetDateTimeFromMilliseconds. When unset, Timestamp reads as 0, and
		/// the conversion still runs on that 0.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = @"timestamp")]
		public long Timestamp
		{
			get => __pbn__Timestamp ?? 0L;
			set => __pbn__Timestamp = value;
		}

		public bool ShouldSerializeTimestamp() => __pbn__Timestamp != null;
		public void ResetTimestamp() => __pbn__Timestamp = null;
		private long? __pbn__Timestamp;

		[ProtoMember(6, IsRequired = false, Name = @"title")]
		[DefaultValue("")]
		public string Title
		{
			get => __pbn__Title ?? "";
			set => __pbn__Title = value;
		}

		public bool ShouldSerializeTitle() => __pbn__Title != null;
		public void ResetTitle() => __pbn__Title = null;
		private string __pbn__Title;

		[ProtoMember(7, IsRequired = false, Name = @"summary")]
		[DefaultValue("")]
		public string Summary
		{
			get => __pbn__Summary ?? "";
			set => __pbn__Summary = value;
		}

		public bool ShouldSerializeSummary() => __pbn__Summary != null;
		public void ResetSummary() => __pbn__Summary = null;
		private string __pbn__Summary;

		/// <summary>
		/// A repeated field exposed through a getter only. The list exists from construction, so
		/// callers add to it rather than replace it. It has no ShouldSerialize or Reset method, so
		/// whether it is written depends only on the items it holds.
		/// </summary>
		[ProtoMember(8, IsRequired = false, Name = @"paragraph")]
		public global::System.Collections.Generic.List<string> Paragraph { get; } = new global::System.Collections.Generic.List<string>();

		/// <summary>
		/// Pivot, Support1 to Support3 and Resistance1 to Resistance3 use the literal 0 as the
		/// absent value. That 0 converts to 0D, so these behave like the nullable doubles in
		/// ProtoCIDBbsp.
		/// </summary>
		[ProtoMember(9, IsRequired = false, Name = @"pivot")]
		public double Pivot
		{
			get => __pbn__Pivot ?? 0;
			set => __pbn__Pivot = value;
		}

		public bool ShouldSerializePivot() => __pbn__Pivot != null;
		public void ResetPivot() => __pbn__Pivot = null;
		private double? __pbn__Pivot;

		[ProtoMember(10, IsRequired = false, Name = @"support1")]
		public double Support1
		{
			get => __pbn__Support1 ?? 0;
			set => __pbn__Support1 = value;
		}

		public bool ShouldSerializeSupport1() => __pbn__Support1 != null;
		public void ResetSupport1() => __pbn__Support1 = null;
		private double? __pbn__Support1;

		[ProtoMember(11, IsRequired = false, Name = @"support2")]
		public double Support2
		{
			get => __pbn__Support2 ?? 0;
			set => __pbn__Support2 = value;
		}

		public bool ShouldSerializeSupport2() => __pbn__Support2 != null;
		public void ResetSupport2() => __pbn__Support2 = null;
		private double? __pbn__Support2;

		[ProtoMember(12, IsRequired = false, Name = @"support3")]
		public double Support3
		{
			get => __pbn__Support3 ?? 0;
			set => __pbn__Support3 = value;
		}

		public bool ShouldSerializeSupport3() => __pbn__Support3 != null;
		public void ResetSupport3() => __pbn__Support3 = null;
		private double? __pbn__Support3;

		[ProtoMember(13, IsRequired = false, Name = @"resistance1")]
		public double Resistance1
		{
			get => __pbn__Resistance1 ?? 0;
			set => __pbn__Resistance1 = value;
		}

		public bool ShouldSerializeResistance1() => __pbn__Resistance1 != null;
		public void ResetResistance1() => __pbn__Resistance1 = null;
		private double? __pbn__Resistance1;

		[ProtoMember(14, IsRequired = false, Name = @"resistance2")]
		public double Resistance2
		{
			get => __pbn__Resistance2 ?? 0;
			set => __pbn__Resistance2 = value;
		}

		public bool ShouldSerializeResistance2() => __pbn__Resistance2 != null;
		public void ResetResistance2() => __pbn__Resistance2 = null;
		private double? __pbn__Resistance2;

		[ProtoMember(15, IsRequired = false, Name = @"resistance3")]
		public double Resistance3
		{
			get => __pbn__Resistance3 ?? 0;
			set => __pbn__Resistance3 = value;
		}

		public bool ShouldSerializeResistance3() => __pbn__Resistance3 != null;
		public void ResetResistance3() => __pbn__Resistance3 = null;
		private double? __pbn__Resistance3;

		[ProtoMember(16, IsRequired = false, Name = @"image")]
		[DefaultValue("")]
		public string Image
		{
			get => __pbn__Image ?? "";
			set => __pbn__Image = value;
		}

		public bool ShouldSerializeImage() => __pbn__Image != null;
		public void ResetImage() => __pbn__Image = null;
		private string __pbn__Image;

		/// <summary>
		/// Carries no ProtoMember attribute, so it never reaches the wire and is used only by Log.
		/// It is recomputed from the current Timestamp on every read.
		/// </summary>
		private DateTime DateTime => Framework.Extension.Time.UnixTimeFormatHelper.GetDateTimeFromMilliseconds(Timestamp);

		/// <summary>
		/// Unlike the other two Log methods, this one follows no alphabetical order. Title and
		/// Summary go through StringProperty with an extra argument of 30, and Image goes through
		/// plain Property. DateTime is passed without a presence flag, so it reaches the builder
		/// even when Timestamp is unset. Type and Paragraph are not passed to the builder.
		/// </summary>
		public void Log(IProtoLogBuilder protoLogger) =>
			protoLogger.Property(Id, ShouldSerializeId(), nameof(Id))
				.StringProperty(Title, ShouldSerializeTitle(), nameof(Title), 30)
				.Property(DateTime, nameof(DateTime))
				.Property(Symbol, ShouldSerializeSymbol(), nameof(Symbol))
				.StringProperty(Summary, ShouldSerializeSummary(), nameof(Summary), 30)
				.Property(Image, ShouldSerializeImage(), nameof(Image))
				.Property(Timestamp, ShouldSerializeTimestamp(), nameof(Timestamp))
				.Property(Term, ShouldSerializeTerm(), nameof(Term))
				.Property(Pivot, ShouldSerializePivot(), nameof(Pivot))
				.Property(Resistance1, ShouldSerializeResistance1(), nameof(Resistance1))
				.Property(Resistance2, ShouldSerializeResistance2(), nameof(Resistance2))
				.Property(Resistance3, ShouldSerializeResistance3(), nameof(Resistance3))
				.Property(Support1, ShouldSerializeSupport1(), nameof(Support1))
				.Property(Support2, ShouldSerializeSupport2(), nameof(Support2))
				.Property(Support3, ShouldSerializeSupport3(), nameof(Support3));
	}

	/// <summary>
	/// Every field is an optional string, numbered 4 to 14, and each reads as "" when absent, so
	/// the eleven ShouldSerialize methods are the only way to tell an empty value from a missing
	/// one.
	/// </summary>
	[ProtoContract]
	public class ProtoCIDCtidPersonalData : IExtensible, ILoggableProtoObject
	{
		private IExtension __pbn__extensionData;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

		/// <summary>
		/// The field numbers are the wire identity. If a number here changes, data encoded with the
		/// old number no longer matches this property and lands in the extension data instead.
		/// </summary>
		[ProtoMember(4, IsRequired = false, Name = @"firstName")]
		[DefaultValue("")]
		public string FirstName
		{
			get => __pbn__FirstName ?? "";
			set => __pbn__FirstName = value;
		}

		public bool ShouldSerializeFirstName() => __pbn__FirstName != null;
		public void ResetFirstName() => __pbn__FirstName = null;
		private string __pbn__FirstName;

		[ProtoMember(5, IsRequired = false, Name = @"surname")]
		[DefaultValue("")]
		public string Surname
		{
			get => __pbn__Surname ?? "";
			set => __pbn__Surname = value;
		}

		public bool ShouldSerializeSurname() => __pbn__Surname != null;
		public void ResetSurname() => __pbn__Surname = null;
		private string __pbn__Surname;

		[ProtoMember(6, IsRequired = false, Name = @"phone")]
		[DefaultValue("")]
		public string Phone
		{
			get => __pbn__Phone ?? "";
			set => __pbn__Phone = value;
		}

		public bool ShouldSerializePhone() => __pbn__Phone != null;
		public void ResetPhone() => __pbn__Phone = null;
		private string __pbn__Phone;

		[ProtoMember(7, IsRequired = false, Name = @"country")]
		[DefaultValue("")]
		public string Country
		{
			get => __pbn__Country ?? "";
			set => __pbn__Country = value;
		}

		public bool ShouldSerializeCountry() => __pbn__Country != null;
		public void ResetCountry() => __pbn__Country = null;
		private string __pbn__Country;

		[ProtoMember(8, IsRequired = false, Name = @"state")]
		[DefaultValue("")]
		public string State
		{
			get => __pbn__State ?? "";
			set => __pbn__State = value;
		}

		public bool ShouldSerializeState() => __pbn__State != null;
		public void ResetState() => __pbn__State = null;
		private string __pbn__State;

		[ProtoMember(9, IsRequired = false, Name = @"city")]
		[DefaultValue("")]
		public string City
		{
			get => __pbn__City ?? "";
			set => __pbn__City = value;
		}

		public bool ShouldSerializeCity() => __pbn__City != null;
		public void ResetCity() => __pbn__City = null;
		private string __pbn__City;

		[ProtoMember(10, IsRequired = false, Name = @"zip")]
		[DefaultValue("")]
		public string Zip
		{
			get => __pbn__Zip ?? "";
			set => __pbn__Zip = value;
		}

		public bool ShouldSerializeZip() => __pbn__Zip != null;
		public void ResetZip() => __pbn__Zip = null;
		private string __pbn__Zip;

		[ProtoMember(11, IsRequired = false, Name = @"streetAddress")]
		[DefaultValue("")]
		public string StreetAddress
		{
			get => __pbn__StreetAddress ?? "";
			set => __pbn__StreetAddress = value;
		}

		public bool ShouldSerializeStreetAddress() => __pbn__StreetAddress != null;
		public void ResetStreetAddress() => __pbn__StreetAddress = null;
		private string __pbn__StreetAddress;

		[ProtoMember(12, IsRequired = false, Name = @"documentId")]
		[DefaultValue("")]
		public string DocumentId
		{
			get => __pbn__DocumentId ?? "";
			set => __pbn__DocumentId = value;
		}

		public bool ShouldSerializeDocumentId() => __pbn__DocumentId != null;
		public void ResetDocumentId() => __pbn__DocumentId = null;
		private string __pbn__DocumentId;

		[ProtoMember(13, IsRequired = false, Name = @"description")]
		[DefaultValue("")]
		public string Description
		{
			get => __pbn__Description ?? "";
			set => __pbn__Description = value;
		}

		public bool ShouldSerializeDescription() => __pbn__Description != null;
		public void ResetDescription() => __pbn__Description = null;
		private string __pbn__Description;

		[ProtoMember(14, IsRequired = false, Name = @"status")]
		[DefaultValue("")]
		public string Status
		{
			get => __pbn__Status ?? "";
			set => __pbn__Status = value;
		}

		public bool ShouldSerializeStatus() => __pbn__Status != null;
		public void ResetStatus() => __pbn__Status = null;
		private string __pbn__Status;

		/// <summary>
		/// Passes all eleven properties in alphabetical order, each with its presence flag, through
		/// plain Property calls with no length argument.
		/// </summary>
		public void Log(IProtoLogBuilder builder) =>
			builder.Property(City, ShouldSerializeCity(), nameof(City))
				.Property(Country, ShouldSerializeCountry(), nameof(Country))
				.Property(Description, ShouldSerializeDescription(), nameof(Description))
				.Property(DocumentId, ShouldSerializeDocumentId(), nameof(DocumentId))
				.Property(FirstName, ShouldSerializeFirstName(), nameof(FirstName))
				.Property(Phone, ShouldSerializePhone(), nameof(Phone))
				.Property(State, ShouldSerializeState(), nameof(State))
				.Property(Status, ShouldSerializeStatus(), nameof(Status))
				.Property(StreetAddress, ShouldSerializeStreetAddress(), nameof(StreetAddress))
				.Property(Surname, ShouldSerializeSurname(), nameof(Surname))
				.Property(Zip, ShouldSerializeZip(), nameof(Zip));
	}

	#endregion
}
