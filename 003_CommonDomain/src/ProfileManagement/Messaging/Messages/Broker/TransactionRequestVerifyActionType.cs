/*
 * Broker outcome for verifying a transaction request, marked DataContract: Accepted is 0 and
 * Declined is 1.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement.Messaging.Messages.Broker
{
    [DataContract]
    public enum TransactionRequestVerifyActionType
    {
        Accepted,
        Declined
    }
}
