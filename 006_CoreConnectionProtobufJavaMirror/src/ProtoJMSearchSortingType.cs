using ProtoBuf;

namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    /// <summary>
    /// Members are the ones the messages name; values are this program's own numbering.
    /// </summary>
    [ProtoContract]
    public enum ProtoJMSearchSortingType
    {
        ROI_FROM_MAX = 1,
        // Chosen (the ship names only ROI_FROM_MAX): the other sortings of the app's StrategyProvidersSortingType.
        COPIERS_FROM_MAX = 2,
        FUNDS_FROM_MAX = 3,
        RANK_FROM_MAX = 4
    }
}
