namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>A response of the hub cloud store.</summary>
    public interface ICIdCloudProtoResponseObject
    {
    }

    /// <summary>A request that names the broker it is for.</summary>
    public interface IElronexRequestWithBrokerId
    {
    }

    /// <summary>A request that names the client it is for.</summary>
    public interface IElronexRequestWithClientId
    {
    }

    /// <summary>The answer to a cTID sign-in, whatever the way of signing in.</summary>
    public interface IProtoCHAuthCtidRes
    {
    }

    public interface IProtoCHNotificationsListRes
    {
    }

    /// <summary>A request for stored preferences, keyed by T.</summary>
    public interface IProtoGetPreferencesRequest<T>
    {
    }

    /// <summary>A response with stored preferences of type T.</summary>
    public interface IProtoGetPreferencesResponse<T>
    {
    }

    /// <summary>A request that stores a preference.</summary>
    public interface IProtoStorePreferenceRequest
    {
    }
}
