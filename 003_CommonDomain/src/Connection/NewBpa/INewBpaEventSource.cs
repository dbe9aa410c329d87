/*
 * Pairs the DownloadListRequired event with a RaiseDownloadList method, so publishers and
 * subscribers share one contract.
 */
using System;

namespace Common.Domain.Connection.NewBpa {
  public interface INewBpaEventSource {
    event Action DownloadListRequired;

    void RaiseDownloadList();
  }
}
