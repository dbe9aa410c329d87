/*
 * Returns a PlantStatus for a plant id string, with ready status from IReadyStatusProvider.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Application.Ready;
using Common.Domain.Copy.PlantStatuses;

namespace Common.Domain.Repositories
{
    public interface IBrokerCopyPlantStatusRepository : IReadyStatusProvider
    {
        PlantStatus GetPlantStatus(string plantId);
    }
}
