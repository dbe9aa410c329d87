/*
 * Exposes account selector items as a repository collection and raises ItemsChanged when they
 * change; it is disposable.
 */
using System;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Repositories.Collections;

namespace Common.Domain.Copy.Followers.Account {
  public interface ICopyAccountSelectorItemsRepository : IDisposable {
    IRepositoryItemsCollection<IAccountSelectorItem> Items { get; }
    event Action ItemsChanged;
  }
}
