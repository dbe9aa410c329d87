/*
 * Reads which copy requests are currently allowed and raises StatusChanged when that changes.
 */
using System;

namespace Common.Domain.Copy {
  public interface ICopyAvailableRequestsStatusReader {
    AvailableStatus Status { get; }
    event Action StatusChanged;
  }
}
