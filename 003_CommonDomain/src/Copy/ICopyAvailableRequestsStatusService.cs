/*
 * Extends the status reader with three calls that mark filtered strategies, followers and plant
 * statuses as loaded.
 */
namespace Common.Domain.Copy {
  public interface ICopyAvailableRequestsStatusService : ICopyAvailableRequestsStatusReader {
    void SetFilteredStrategiesLoaded();
    void SetFollowersLoaded();
    void SetPlantStatusesLoaded();
  }
}
