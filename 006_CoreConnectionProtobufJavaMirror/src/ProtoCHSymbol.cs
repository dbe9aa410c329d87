/*
 * Defines the protobuf-net contract for the symbol nested inside a position: name, digits and pip
 * position are required, and an identifier and a description are optional. The optional fields
 * follow the nullable-backing ShouldSerialize/Reset pattern, and Log reports all five fields with
 * presence flags for the optional two.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ProtoCHSymbol : global::ProtoBuf.IExtensible, global::Core.Connection.Protobuf.Common.ILoggableProtoObject
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        /// <summary>
        /// SymbolName is required but has no initializer, so it stays null on a new instance until
        /// it is assigned.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"symbolName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string SymbolName { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"digits", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Digits { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"pipPosition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int PipPosition { get; set; }

        /// <summary>
        /// An unset SymbolId reads as 0 and is left off the wire; ShouldSerializeSymbolId shows
        /// whether one was actually assigned or received.
        /// </summary>
        private long? __pbn__SymbolId;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"symbolId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long SymbolId
        {
            get { return __pbn__SymbolId ?? default(long); }
            set { __pbn__SymbolId = value; }
        }
        public bool ShouldSerializeSymbolId() => __pbn__SymbolId != null;
        public void ResetSymbolId() => __pbn__SymbolId = null;

        /// <summary>
        /// Description reads as "" when unset, but only a null backing field counts as absent, so
        /// assigning "" causes field 5 to be written.
        /// </summary>
        private string __pbn__Description;
        [DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Description
        {
            get => __pbn__Description ?? "";
            set => __pbn__Description = value;
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// Passes the presence flags for Description and SymbolId so the builder can tell an absent
        /// value from "" or 0.
        /// </summary>
        public void Log(global::Core.Connection.Protobuf.Common.IProtoLogBuilder builder)
        {
            builder.Property(Description, ShouldSerializeDescription(), "Description")
                .Property(Digits, "Digits")
                .Property(PipPosition, "PipPosition")
                .Property(SymbolId, ShouldSerializeSymbolId(), "SymbolId")
                .Property(SymbolName, "SymbolName")
                ;
        }
    }
}
