/*
 * Client action stages marked DataContract: Submitting is 0 and Submitted is 1.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement.Messaging.Messages.Client
{
    [DataContract]
    public enum ClientActionType
    {
        Submitting,
        Submitted
    }
}
