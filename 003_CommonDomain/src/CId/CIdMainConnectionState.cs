namespace Common.Domain.CId
{
    /// <summary>
    /// Stage of the main connection to the identity hub.
    /// </summary>
    public enum CIdMainConnectionState
    {
        Disconnected,
        Authenticating,
        Authenticated,
    }
}
