/*
 * Broker validation message kinds, marked DataContract, with explicit values: Unvalidate 0 and
 * Validate 1.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement.Messaging.Messages.Broker
{
    [DataContract]
    public enum ValidationMessageType
    {
        Unvalidate = 0,
        Validate = 1
    }
}
