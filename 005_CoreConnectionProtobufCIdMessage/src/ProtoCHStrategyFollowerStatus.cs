namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Status of the strategy follower.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHStrategyFollowerStatus
    {
        /// <summary>
        /// Following started.
        /// </summary>
        FOLLOWING_STARTED = 1,

        /// <summary>
        /// Following stopped.
        /// </summary>
        FOLLOWING_STOPPED = 2,
    }
}
