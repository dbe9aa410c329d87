/*
 * A string value source for formatted equity that also exposes a raw equity value source.
 */
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.Equity {
  public interface IFollowerFormattedEquityValueSource : IValueSourcePerDependency<string> {
    IFollowerEquityValueSource RawValueSource { get; }
  }
}
