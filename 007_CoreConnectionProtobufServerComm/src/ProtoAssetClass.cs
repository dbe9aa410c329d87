using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common;

/// <summary>
/// AssetClass
/// </summary>
[ProtoContract]
public class ProtoAssetClass : IExtensible, ILoggableProtoObject
{
    /// <summary>
    /// Keeps unrecognized fields so they survive a round trip.
    /// </summary>
    private IExtension? __pbn__extensionData;

    IExtension? IExtensible.GetExtensionObject(bool createIfMissing)
    {
        return Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    /// <summary>
    /// identification
    /// </summary>
    [ProtoMember(1, Name = "id")]
    public long Id
    {
        get => __pbn__Id.GetValueOrDefault();
        set => __pbn__Id = value;
    }

    private long? __pbn__Id;

    public bool ShouldSerializeId()
    {
        return __pbn__Id != null;
    }

    public void ResetId()
    {
        __pbn__Id = null;
    }

    /// <summary>
    /// name
    /// </summary>
    [ProtoMember(2, Name = "name")]
    [DefaultValue("")]
    public string Name
    {
        get => __pbn__Name ?? "";
        set => __pbn__Name = value;
    }

    private string? __pbn__Name;

    public bool ShouldSerializeName()
    {
        return __pbn__Name != null;
    }

    public void ResetName()
    {
        __pbn__Name = null;
    }

    /// <summary>
    /// define position in tree on UI
    /// </summary>
    [ProtoMember(3, Name = "sortingNumber")]
    public double SortingNumber
    {
        get => __pbn__SortingNumber.GetValueOrDefault();
        set => __pbn__SortingNumber = value;
    }

    private double? __pbn__SortingNumber;

    public bool ShouldSerializeSortingNumber()
    {
        return __pbn__SortingNumber != null;
    }

    public void ResetSortingNumber()
    {
        __pbn__SortingNumber = null;
    }

    /// <summary>
    /// default lots mode - true means as init, false as for forex
    /// </summary>
    [ProtoMember(6, Name = "defaultLots")]
    public bool DefaultLots
    {
        // An unset flag reads as false. Use ShouldSerializeDefaultLots to distinguish "not sent"
        // from an explicit false.
        get => __pbn__DefaultLots.GetValueOrDefault();
        set => __pbn__DefaultLots = value;
    }

    private bool? __pbn__DefaultLots;

    public bool ShouldSerializeDefaultLots()
    {
        return __pbn__DefaultLots != null;
    }

    public void ResetDefaultLots()
    {
        __pbn__DefaultLots = null;
    }

    /// <summary>
    /// Logs the object's properties using a specified proto logger.
    /// </summary>
    /// <param name="protoLogger">The proto logger to use for logging the object's properties.</param>
    /// <remarks>
    /// Sample:
    /// <code>
    /// {
    ///   "Id": 10,
    ///   "Name": "Indices",
    ///   "SortingNumber": 30,
    ///   "DefaultLots": true
    /// }
    /// </code>
    /// </remarks>
    public void Log(IProtoLogBuilder protoLogger)
    {
        // Unlike the other messages, no presence flags are passed here, so unset fields are logged
        // with their default values.
        protoLogger.Property(Id, nameof(Id))
            .Property(Name, nameof(Name))
            .Property(SortingNumber, nameof(SortingNumber))
            .Property(DefaultLots, nameof(DefaultLots));
    }
}
