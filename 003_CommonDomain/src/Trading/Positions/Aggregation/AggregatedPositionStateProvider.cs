using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Positions.Aggregation
{
	/// <summary>Whether the positions list joins positions by symbol and side; off until it is switched on.</summary>
	[Export(InstanceKind.Single, typeof(IAggregatedPositionStateProvider), typeof(AggregatedPositionStateProvider))]
	public class AggregatedPositionStateProvider : IAggregatedPositionStateProvider
	{
		private bool _isAggregatedModeEnabled;

		public bool IsAggregatedModeEnabled
		{
			get => _isAggregatedModeEnabled;
			set
			{
				if (_isAggregatedModeEnabled == value)
					return;
				_isAggregatedModeEnabled = value;
				Changed.Raise(value);
			}
		}

		public event Action<bool> Changed;
	}
}
