/*
 * Extends the pips-based protection with stop-loss options: trailing, guaranteed, and a trigger
 * method that starts as Trade. Each option raises its own change event only when its value
 * changes. CreateProtection turns the current state into an IStopLoss. It returns null while the
 * stop loss is disabled.
 */
using System;
using Common.Domain.Protection;
using Common.Domain.Trading.Protection;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Context
{
	[Export(InstanceKind.InstancePerContext, typeof(IStopLossContext))]
	public class StopLossContext: ProtectionContextBase, IStopLossContext
	{
		private bool _isGuaranteed;
		private bool _isTrailing;

		private OrderTriggerMethod _triggerMethod;
		
		public StopLossContext(IPriceCalculationService priceCalculationService) : base(priceCalculationService)
		{
			_triggerMethod = OrderTriggerMethod.Trade;
		}
		
		public bool IsTrailing
		{
			get => _isTrailing;
			set
			{
				if (_isTrailing == value)
				{
					return;
				}

				_isTrailing = value;

				IsTrailingChanged.Raise();
			}
		}
		
		public OrderTriggerMethod TriggerMethod 
		{
			get => _triggerMethod;
			set
			{
				if (_triggerMethod == value)
				{
					return;
				}

				_triggerMethod = value;
				TriggerMethodChanged.Raise();
			}
		}
		
		public bool IsGuaranteed
		{
			get => _isGuaranteed;
			set
			{
				if (_isGuaranteed == value)
				{
					return;
				}

				_isGuaranteed = value;

				IsGuaranteedChanged.Raise();
			}
		}
		
		public event Action IsTrailingChanged;
		public event Action TriggerMethodChanged;
		public event Action IsGuaranteedChanged;
		
		public IStopLoss CreateProtection()
		{
			// The pips distance is passed through ToAbsDecimal before RelativeStopLoss.TryCreate,
			// so the sign that CalculatePips produced for the trade side is not forwarded.
			return IsEnabled
				? RelativeStopLoss.TryCreate(PipsValue.ToAbsDecimal(), TriggerMethod, IsTrailing, IsGuaranteed) 
				: null;
		}
	}
}
