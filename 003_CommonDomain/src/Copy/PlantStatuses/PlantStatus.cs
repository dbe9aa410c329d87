/*
 * Plant classifications; the copy rule factories take them as a nullable value source. Demo is the
 * default zero value.
 */
namespace Common.Domain.Copy.PlantStatuses {
  public enum PlantStatus {
    Demo,
    Full,
    Isolated,
    Guest,
    Unknown
  }
}
