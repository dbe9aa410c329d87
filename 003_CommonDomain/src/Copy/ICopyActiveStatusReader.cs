/*
 * Reads the copy active flag and raises IsActiveChanged when it changes.
 */
using System;

namespace Common.Domain.Copy {
  public interface ICopyActiveStatusReader {
    bool IsActive { get; }
    event Action IsActiveChanged;
  }
}
