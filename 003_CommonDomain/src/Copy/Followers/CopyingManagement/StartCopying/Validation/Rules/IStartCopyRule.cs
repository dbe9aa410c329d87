/*
 * One validation rule, identified by its kind, with a current result and an Updated event.
 */
using System;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules {
  public interface IStartCopyRule {
    StartCopyRuleKind RuleKind { get; }
    RuleResult Result { get; }
    event Action Updated;
  }
}
