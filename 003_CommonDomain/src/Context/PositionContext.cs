/*
 * Holds the current IPosition and forwards that position's Updated and Recalculated events as
 * PositionUpdated and PositionRecalculated. When Value is replaced, the handlers move from the old
 * position to the new one. This happens before the base class raises ValueChanged. Dispose
 * detaches from the position held at that moment. Value must be non-null, because subscribing
 * reads its events directly.
 */
using System;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Context
{
	[Export(InstanceKind.InstancePerContext, typeof(IPositionContext), typeof(IContext<IPosition>))]
	public class PositionContext : Context<IPosition>, IPositionContext
	{
		public PositionContext(IPosition value) : base(value)
		{
			SubscribeToPosition();
		}

		public event Action PositionUpdated;
		public event Action PositionRecalculated;
		
		protected override void OnValueChanged(IPosition oldValue, IPosition newValue)
		{
			base.OnValueChanged(oldValue, newValue);
			
			UnsubscribeFromPosition(oldValue);
			
			// The base setter skips equal values, so reassigning the same position never
			// subscribes twice.
			SubscribeToPosition();
		}

		private void SubscribeToPosition()
		{
			Value.Updated += OnPositionUpdated;
			Value.Recalculated += OnRecalculated;
			
			// Raised on every subscribe, so a swap of positions reads as an update. During
			// construction no handler can be attached yet.
			PositionUpdated.Raise();
		}

		private void OnRecalculated(IPosition position) => PositionRecalculated.Raise();

		private void OnPositionUpdated(IPosition position) => PositionUpdated.Raise();

		private void UnsubscribeFromPosition(IPosition position)
		{
			position.Updated -= OnPositionUpdated;
			position.Recalculated -= OnRecalculated;
		}

		public void Dispose()
		{
			UnsubscribeFromPosition(Value);
		}
	}
}
