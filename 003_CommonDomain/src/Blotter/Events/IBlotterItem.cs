/*
 * Base blotter item with a kind, a UTC time and an analytics type string. DynamicAndNotUniqueId is
 * nullable, so an item may lack one. Update takes another item, and Updated signals the change.
 */
using System;

namespace Common.Domain.Blotter.Events
{
	public interface IBlotterItem
	{
		long? DynamicAndNotUniqueId { get; }

		BlotterItemType ItemType { get; }

		DateTime UtcItemTime { get; }

		string AnalyticItemType { get; }

		event Action Updated;

		void Update(IBlotterItem newItem);
	}
}
