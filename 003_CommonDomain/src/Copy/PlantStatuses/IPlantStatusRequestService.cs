/*
 * Requests the status of one plant, which may be null, or of several plants at once as a
 * dictionary with string keys; it also reports readiness.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.PlantStatuses {
  public interface IPlantStatusRequestService : IReadyStatusProvider {
    Task<PlantStatus?> GetPlantStatusAsync(string plantId, IPublicCancellationToken cancellationToken);
    /// <summary>
    /// The token comes before the params array because params must be the last parameter, so ids
    /// follow it, as in (token, id1, id2).
    /// </summary>
    Task<System.Collections.Generic.Dictionary<string, PlantStatus>> GetPlantStatusesAsync(
      IPublicCancellationToken cancellationToken, params string[] plantIds);
  }
}
