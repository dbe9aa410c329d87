/*
 * Defines an assembly-level attribute that records a protobuf version string, exposed read-only
 * through ProtobufVersion after construction.
 */
using System;

namespace Core.Connection.Protobuf.Server.Serialization
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class ProtobufVersionAttribute : Attribute
    {
        public ProtobufVersionAttribute(string protobufVersion)
        {
            ProtobufVersion = protobufVersion;
        }

        public string ProtobufVersion { get; }
    }
}
