/*
 * Reports whether the account margin level is below 100, with a delay on recovery. When an account
 * update shows a low margin while the value is false, it invalidates at once. Recovery is noticed
 * only by the per-second check. While the value is true and the margin is back at 100 or above,
 * that check records when the normal level was first seen. It invalidates once 60 seconds of
 * server time have passed since then.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Account;
using Common.Domain.Time;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Assets.DepositAsset
{
	[Export(typeof (IAccountMarginLevelIsLowValueSource), InstanceKind.PerDependency)]
	public class AccountMarginLevelIsLowValueSource : ValueSourcePerDependency<bool>, IAccountMarginLevelIsLowValueSource
	{
		private const int LowMarginLevel = 100;
		private static readonly TimeSpan _minTimeForNormalLevel = 60.Seconds();
		private readonly IAccountCalculatedInfoProvider _accountCalculatedInfoProvider;
		private readonly IActiveStateClockService _activeStateClockService;
		private readonly SecondPassedEventListener _secondPassedEventListener;
		private readonly ITimeService _timeService;
		private DateTime? _normalLevelStartTime;

		public AccountMarginLevelIsLowValueSource([NotNull] IAccountCalculatedInfoProvider accountCalculatedInfoProvider,
		                                          [NotNull] ITimeService timeService, [NotNull] IActiveStateClockService activeStateClockService)
		{
			_accountCalculatedInfoProvider = accountCalculatedInfoProvider;
			_timeService = timeService;
			_activeStateClockService = activeStateClockService;
			_secondPassedEventListener = new SecondPassedEventListener(OnSecondPassed);
			_accountCalculatedInfoProvider.Updated += OnCalculatedInfoUpdated;
			_activeStateClockService.SecondPassedEvent.AddListener(_secondPassedEventListener, verifyListenerIsUnique:true);
		}

		private void OnCalculatedInfoUpdated()
		{
			if (CalculateIsMarginLow())
			{
				// Any low reading restarts the recovery wait from scratch.
				_normalLevelStartTime = null;
				if (!Value)
				{
					Invalidate();
				}
			}
		}

		protected override bool CalculateValue()
		{
			return CalculateIsMarginLow();
		}

		private bool CalculateIsMarginLow()
		{
			return _accountCalculatedInfoProvider.MarginLevel < LowMarginLevel;
		}

		private void OnSecondPassed()
		{
			// Only a true value needs the delayed recovery; a false value already reacts to
			// account updates.
			if (!Value)
			{
				return;
			}
			if (CalculateIsMarginLow())
			{
				return;
			}
			if (!_normalLevelStartTime.HasValue)
			{
				_normalLevelStartTime = _timeService.ServerUtcNow;
			}
			// Example: normal level first seen at time t, with ticks every second. Invalidation
			// happens on the first tick at t + 60 s or later.
			if (_normalLevelStartTime + _minTimeForNormalLevel <= _timeService.ServerUtcNow)
			{
				Invalidate();
			}
		}

		public override void Dispose()
		{
			_activeStateClockService.SecondPassedEvent.RemoveListener(_secondPassedEventListener);
			_accountCalculatedInfoProvider.Updated -= OnCalculatedInfoUpdated;
			base.Dispose();
		}
	}
}
