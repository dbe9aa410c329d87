/*
 * Stores a protection level, such as a stop loss, as a pips distance plus an enabled flag. It does
 * not store an absolute price. SetPips turns a price into pips relative to the entry price through
 * IPriceCalculationService. GetPrice turns the stored pips back into a price for a given side,
 * digits and entry. Because only pips are kept, the price follows a changed entry price. Each
 * property raises its change event only on a real change.
 */
using System;
using Common.Domain.Protection;
using Common.Domain.Symbols;
using Common.Domain.Trading.Protection;
using Common.Domain.Traders;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Context
{
	public abstract class ProtectionContextBase: IProtectionContext
	{
		private readonly IPriceCalculationService _priceCalculationService;

		private bool _isSet;
		private decimal _pipsValue;

		protected ProtectionContextBase(IPriceCalculationService priceCalculationService)
		{
			_priceCalculationService = priceCalculationService;
		}

		public decimal PipsValue
		{
			get => _pipsValue;
			set
			{
				if (Equals(_pipsValue, value))
				{
					return;
				}
             
				_pipsValue = value;
             
				PipsValueChanged.Raise();
			}
		}
		
		public bool IsEnabled
		{
			get => _isSet;
			set
			{
				if (Equals(_isSet, value))
				{
					return;
				}

				_isSet = value;
				IsEnabledChanged.Raise();
			}
		}
		
		public event Action PipsValueChanged;
		public event Action IsEnabledChanged;

		
		public void SetPips(decimal? protectionPrice, TradeSide tradeSide, DigitsInfo digitsInfo, decimal entryPrice)
		{
			// A null price only disables the protection. PipsValue keeps its last value, which
			// GetPrice ignores while disabled.
			if (!protectionPrice.HasValue)
			{
				IsEnabled = false;
				return;
			}

			// IsEnabledChanged fires before PipsValue is updated, so handlers of that event still
			// see the previous pips value.
			IsEnabled = true;

			PipsValue = _priceCalculationService.CalculatePips(protectionPrice.NotNull(), tradeSide, digitsInfo, entryPrice);
		}
		
		public decimal? GetPrice(TradeSide tradeSide, DigitsInfo digitsInfo, decimal entryPrice)
		{
			if (!IsEnabled)
			{
				return null;
			}

			return _priceCalculationService.CalculatePrice(PipsValue, tradeSide, digitsInfo, entryPrice);
		}
	}
}
