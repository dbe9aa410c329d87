using Core.Framework.Extension.System;

namespace Common.Domain.Broker
{
    /// <summary>
    /// The logo of a broker with no image: its initial on a background of the broker's colour.
    /// </summary>
    public sealed record ColoredLetterBrokerLogo(Argb Argb) : IBrokerLogo;
}
