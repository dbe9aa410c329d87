using System.Collections.Generic;

namespace Core.Connection.Protobuf.Common
{
    /// <summary>A message that carries money amounts scaled by 10^MoneyDigits.</summary>
    public interface IProtoMoneyDigits
    {
    }

    /// <summary>A message with an identifier of its own.</summary>
    public interface IId
    {
    }

    /// <summary>A message that belongs to one trader.</summary>
    public interface IHasTraderId
    {
    }

    /// <summary>A request that asks for the items between two values of T.</summary>
    public interface IRangeable<T>
    {
    }

    /// <summary>A response that returns a list in chunks of T.</summary>
    public interface IChunkyListResponse<T>
    {
    }

    /// <summary>A request for one page of a list.</summary>
    public interface IPagedRequest
    {
    }

    /// <summary>A response with one page of T; NextCursor is null on the last page.</summary>
    public interface IPagedResponse<T>
    {
        long? NextCursor { get; }
    }

    /// <summary>A response that reports an error.</summary>
    public interface IErrorResponse
    {
    }

    /// <summary>A request that opens a trader account.</summary>
    public interface IProtoCreateAccountReq
    {
    }
}
