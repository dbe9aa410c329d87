/*
 * Represents a named profile of maximum automatic execution sizes as a protobuf-net message. The
 * per-symbol limits are held as a repeated list of ProtoMaxAutoExecutionSizeSymbol entries. Log
 * records the profile's single-valued members and hands the list to the builder's ListProperty.
 */
using System.Collections.Generic;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoMaxAutoExecutionSizeProfile : IExtensible, ILoggableProtoObject
    {
        private IExtension __pbn__extensionData;
        private string __pbn__Description;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
  
        [ProtoMember(1,Name = "profileId",IsRequired = true)]
        public ulong ProfileId { get; set;}
  
        [ProtoMember(2,Name = "name",IsRequired = true)]
        public string Name { get; set;}
  
        [ProtoMember(3,Name = "description",IsRequired = false)]
        [System.ComponentModel.DefaultValue("")]
        public string Description
        {
            get { return __pbn__Description ?? ""; }
            set { __pbn__Description = value; }
        }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        /// <summary>
        /// The list is created with the object and has no setter, so callers add entries to it, and
        /// protobuf-net appends each repeated entry it reads into this same list. An empty list
        /// writes no entries.
        /// </summary>
        [ProtoMember(4,Name = "symbol",IsRequired = false)]
        public List<ProtoMaxAutoExecutionSizeSymbol> Symbol { get; } = new List<ProtoMaxAutoExecutionSizeSymbol>();

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(ProfileId, "ProfileId")
                .Property(Description, ShouldSerializeDescription(), "Description")
                .Property(Name, "Name")
                .ListProperty(Symbol, "Symbol");
        }
    }
}
