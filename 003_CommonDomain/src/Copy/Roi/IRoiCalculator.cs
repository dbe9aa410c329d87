/*
 * Converts a sequence of time-weighted ROI entries into a read-only list of Roi values.
 */
using System.Collections.Generic;

namespace Common.Domain.Copy.Roi {
  public interface IRoiCalculator {
    IReadOnlyList<Roi> CalculateRoi(IEnumerable<ITimeWeightedRoi> timeWeightedRois);
  }
}
