/*
 * Holds the plants of parent accounts and reports readiness; it raises AnyAccountUpdated when an
 * account changes and is disposable.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector {
  public interface IParentAccountsPlantsRepository : IReadyStatusProvider, IDisposable {
    IRepositoryItems<Plant> Items { get; }
    event Action AnyAccountUpdated;
  }
}
