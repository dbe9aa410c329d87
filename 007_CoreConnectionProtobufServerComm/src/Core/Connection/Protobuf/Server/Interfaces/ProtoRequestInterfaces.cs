namespace Core.Connection.Protobuf.Server.Interfaces
{
    /// <summary>A list request for the items of one trader.</summary>
    public interface IProtoPerTraderListRequest
    {
    }

    /// <summary>A list request for the items of one group.</summary>
    public interface IProtoPerGroupListRequest
    {
    }

    /// <summary>A list request for the items of one position.</summary>
    public interface IProtoPositionListRequest
    {
    }

    /// <summary>A request for history between two timestamps.</summary>
    public interface IProtoHistoryListReq
    {
    }

    /// <summary>A request that is sent again by the id of the item it asks for.</summary>
    public interface IRequestableById<T>
    {
    }

    /// <summary>A response that holds T.</summary>
    public interface IResponseContainer<T>
    {
    }

    /// <summary>A symbol as the server describes it.</summary>
    public interface IProtoSymbol
    {
    }

    /// <summary>A message stamped with the time of its last change.</summary>
    public interface IProtoObjectWithUtcLastUpdateTimestamp
    {
    }
}
