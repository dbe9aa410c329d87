/*
 * Models one symbol category as a protobuf-net message with seven required fields and one optional
 * flag. The required fields are written whatever their value. IsDomEnabled keeps a nullable
 * backing field, so an unset flag reads as false, is left out of output, and has its presence flag
 * handed to the logger.
 */
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

[ProtoContract]
public class ProtoSymbolCategory : IExtensible, ILoggableProtoObject
{
    private IExtension _extensionData;
    private bool? _isDomEnabled;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref _extensionData, createIfMissing);
    }

    [ProtoMember(1, IsRequired = true, Name = @"id")]
    public long Id { get; set; }

    [ProtoMember(2, IsRequired = true, Name = @"assetClassId")]
    public long AssetClassId { get; set; }

    [ProtoMember(3, IsRequired = true, Name = @"name")]
    public string Name { get; set; }

    [ProtoMember(4, IsRequired = true, Name = @"color")]
    public string Color { get; set; }

    [ProtoMember(5, IsRequired = true, Name = @"sortingNumber")]
    public double SortingNumber { get; set; }

    [ProtoMember(6, IsRequired = true, Name = @"expanded")]
    public bool Expanded { get; set; }

    [ProtoMember(7, IsRequired = true, Name = @"isDefault")]
    public bool IsDefault { get; set; }

    /// <summary>
    /// Unlike fields 1 to 7, this one has no IsRequired. ShouldSerializeIsDomEnabled and
    /// ResetIsDomEnabled provide the presence test and the clear, so only an assigned value, true
    /// or false, is written as field 8.
    /// </summary>
    [ProtoMember(8, Name = @"isDomEnabled")]
    public bool IsDomEnabled
    {
        get { return _isDomEnabled.GetValueOrDefault(); }
        set { _isDomEnabled = value; }
    }

    public bool ShouldSerializeIsDomEnabled()
    {
        return _isDomEnabled.HasValue;
    }

    public void ResetIsDomEnabled()
    {
        _isDomEnabled = null;
    }

    public void Log(IProtoLogBuilder protoLogger)
    {
        // Properties are logged in a different order from their tag numbers, with literal labels
        // that do not follow a rename.
        protoLogger.Property(Id, "Id").Property(Name, "Name").Property(AssetClassId, "AssetClassId").Property(Color, "Color").Property(Expanded, "Expanded").Property(IsDefault, "IsDefault").Property(SortingNumber, "SortingNumber").Property(IsDomEnabled, ShouldSerializeIsDomEnabled(), "IsDomEnabled");
    }
}
