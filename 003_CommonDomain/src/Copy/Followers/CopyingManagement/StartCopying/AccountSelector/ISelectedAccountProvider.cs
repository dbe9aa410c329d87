/*
 * Exposes the currently selected trader account and raises SelectedAccountChanged when the
 * selection changes.
 */
using System;
using Common.Domain.CId.Account;
using Common.Domain.Copy.StrategyProviders;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector {
  public interface ISelectedAccountProvider {
    ICIdTraderAccount SelectedAccount { get; }
    event Action SelectedAccountChanged;
  }
}
