/*
 * Reduces start-copy rules to a CanStartCopy flag and the collection of violated rules, and raises
 * Updated on change; it is disposable.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation {
  public interface ICanStartCopyValidator: IDisposable {
    bool CanStartCopy { get; }
    IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; }

    event Action Updated;
  }
}
