/*
 * Holds a protective level as a pips value plus an enabled flag, each with a change event, and
 * converts between pips and a nullable price using trade side, digits info and entry price.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Traders;

namespace Common.Domain.Context {
  public interface IProtectionContext {
    decimal PipsValue { get; set; }
    bool IsEnabled { get; set; }

    event Action PipsValueChanged;
    event Action IsEnabledChanged;

    void SetPips(decimal? protectionPrice, TradeSide tradeSide, DigitsInfo digitsInfo, decimal entryPrice);
    decimal? GetPrice(TradeSide tradeSide, DigitsInfo digitsInfo, decimal entryPrice);
  }
}
