namespace Core.Connection.Protobuf.Common
{
    /// <summary>The error response to a request that opens an account.</summary>
    public interface ICreateAccountErrorResponse
    {
    }

    /// <summary>The error response to a trader sign-in.</summary>
    public interface IProtoTraderAuthErrorResponse
    {
    }

    public interface IProtoNewOrderRequest
    {
    }

    public interface IProtoAmendOrderRequest
    {
    }

    public interface IProtoCancelOrderRequest
    {
    }

    public interface IProtoAmendPositionRequest
    {
    }

    public interface IProtoClosePositionRequest
    {
    }

    /// <summary>A close request sent by the trader (not the dealer or manager).</summary>
    public interface IProtoTraderClosePositionRequest
    {
    }

    /// <summary>An event that changes a position.</summary>
    public interface IProtoPositionChangedEvent
    {
    }

    public interface IProtoAssetCollectionResponse
    {
    }

    public interface IProtoDealingSetting
    {
    }

    /// <summary>Tick data with the price and time as the server writes them.</summary>
    public interface ITickDataInServerFormat
    {
    }
}
