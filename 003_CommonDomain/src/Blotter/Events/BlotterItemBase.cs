using System;

namespace Common.Domain.Blotter.Events
{
	/// <summary>
	/// The common part of the blotter's items. Items are immutable unless a subclass overrides
	/// <see cref="Update"/>; the base tells listeners that the item changed.
	/// </summary>
	public abstract class BlotterItemBase : IBlotterItem
	{
		protected BlotterItemBase(long? dynamicAndNotUniqueId, BlotterItemType itemType, DateTime utcItemTime, string analyticItemType)
		{
			DynamicAndNotUniqueId = dynamicAndNotUniqueId;
			ItemType = itemType;
			UtcItemTime = utcItemTime;
			AnalyticItemType = analyticItemType;
		}

		public long? DynamicAndNotUniqueId { get; }

		public BlotterItemType ItemType { get; }

		public DateTime UtcItemTime { get; }

		public string AnalyticItemType { get; }

		public event Action Updated;

		public virtual void Update(IBlotterItem newItem)
		{
			Updated?.Invoke();
		}
	}
}
