/*
 * The result of a validation rule; Unknown is the default zero value.
 */
namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation {
  public enum RuleResult {
    Unknown,
    Valid,
    Error,
    Warning
  }
}
