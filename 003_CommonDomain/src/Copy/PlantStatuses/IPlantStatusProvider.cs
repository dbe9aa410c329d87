/*
 * Gets the status of one plant by id, asynchronously and with cancellation; the result may be
 * null.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.PlantStatuses {
  public interface IPlantStatusProvider {
    Task<PlantStatus? > GetPlantStatusAsync(string plantId, IPublicCancellationToken cancellationToken);
  }
}
