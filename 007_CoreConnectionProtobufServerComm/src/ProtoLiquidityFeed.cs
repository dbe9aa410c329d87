/*
 * Describes one liquidity feed as a protobuf-net message. It has a required id, type and name, an
 * optional configuration suffix and enabled flag, and an obsolete list of ProtoLiquidityFeedSymbol
 * settings. Each optional value sits in a nullable backing field. The ShouldSerialize and Reset
 * methods read and clear that field, so an absent value is not written and reads back as a
 * default. Log reports every member, including the symbol list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    [ProtoContract]
    public class ProtoLiquidityFeed : IExtensible, ILoggableProtoObject
    {
        private IExtension _extensionData;
        private string _configurationSuffix;
        private bool? _enabled;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) =>
            Extensible.GetExtensionObject(ref _extensionData, createIfMissing);

        [ProtoMember(1, Name = "liquidityFeedId", IsRequired = true)]
        public long LiquidityFeedId { get; set; }

        [ProtoMember(2, Name = "type", IsRequired = true)]
        public string Type { get; set; }
        
        [ProtoMember(3, Name = "name", IsRequired = true)]
        public string Name { get; set; }

        [DefaultValue("")]
        [ProtoMember(10, Name = "configurationSuffix", IsRequired = false)]
        public string ConfigurationSuffix
        {
            // An unset suffix reads as "", matching the DefaultValue attribute; assigning "" still
            // counts as set, and only ShouldSerializeConfigurationSuffix shows the difference.
            get => _configurationSuffix ?? "";
            set => _configurationSuffix = value;
        }

        /// <summary>
        /// Assigning null through the setter returns the suffix to unset, just as
        /// ResetConfigurationSuffix does.
        /// </summary>
        public bool ShouldSerializeConfigurationSuffix() => _configurationSuffix != null;

        public void ResetConfigurationSuffix() => _configurationSuffix = null;

        [ProtoMember(12, Name = "enabled", IsRequired = false)]
        public bool Enabled
        {
            // An unset Enabled reads as false; pass ShouldSerializeEnabled alongside it when the
            // difference matters, as Log does.
            get => _enabled.GetValueOrDefault();
            set => _enabled = value;
        }

        public bool ShouldSerializeEnabled() => _enabled.HasValue;

        public void ResetEnabled() => _enabled = null;

        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(ConfigurationSuffix, ShouldSerializeConfigurationSuffix(), "ConfigurationSuffix")
                .Property(Enabled, ShouldSerializeEnabled(), "Enabled")
                .Property(LiquidityFeedId, "LiquidityFeedId")
                .Property(Name, "Name")
                .ListProperty(ProtoLiquidityFeedSymbols, "ProtoLiquidityFeedSymbols")
                .Property(Type, "Type");
        }

        /// <summary>
        /// The list is get-only and created with the object, so it is never null, and
        /// deserialization adds into this instance; an empty list writes no entries.
        /// </summary>
        [Obsolete]
        [ProtoMember(13, Name = "protoLiquidityFeedSymbols")]
        public List<ProtoLiquidityFeedSymbol> ProtoLiquidityFeedSymbols { get; } =
            new List<ProtoLiquidityFeedSymbol>();
    }
}
