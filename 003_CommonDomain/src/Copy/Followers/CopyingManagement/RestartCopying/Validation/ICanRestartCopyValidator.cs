using System;
using System.Collections.Generic;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;

namespace Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation {
  /// <summary>
  /// Combines the restart rules of a follower into one verdict; must be disposed.
  /// </summary>
  public interface ICanRestartCopyValidator : IDisposable {
    bool CanStartCopy { get; }
    IReadOnlyCollection<IStartCopyRule> ViolatedRules { get; }

    event Action Updated;
  }
}
