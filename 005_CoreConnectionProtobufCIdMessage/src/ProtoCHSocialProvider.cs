namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Providers supported by social login API.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHSocialProvider
    {
        /// <summary>
        /// Login using Facebook.
        /// </summary>
        FACEBOOK = 1,

        /// <summary>
        /// Login using Google.
        /// </summary>
        GOOGLE = 2,

        /// <summary>
        /// Login using VKontakte.
        /// </summary>
        VKONTAKTE = 3,

        /// <summary>
        /// Login using Odnoklassniki.
        /// </summary>
        ODNOKLASSNIKI = 4,

        /// <summary>
        /// Login using PayPal.
        /// </summary>
        PAYPAL = 5,

        /// <summary>
        /// Login using Apple.
        /// </summary>
        APPLE = 6,
    }
}
