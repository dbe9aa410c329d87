/*
 * Exposes an IPartner, a RequestPartner call and an Updated event, with ready status from
 * IReadyStatusProvider.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Common.Domain.Partner;

namespace Common.Domain.Repositories
{
    public interface IPartnerRepository : IReadyStatusProvider
    {
        IPartner Partner { get; }

        void RequestPartner();

        event System.Action Updated;
    }
}
