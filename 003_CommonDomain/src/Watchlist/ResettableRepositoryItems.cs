/*
 * A list-backed collection that is only ever replaced as a whole: ResetItems clears it, refills it
 * from the given sequence and raises Reset once so listeners reread everything.
 */
using System.Collections;
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Watchlist
{
	public class ResettableRepositoryItems<TDomain> : IResettableRepositoryItems<TDomain>
	{
		private readonly List<TDomain> _items;

		public ResettableRepositoryItems()
		{
			_items = new List<TDomain>();
		}

		public IEnumerator<TDomain> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public void ResetItems(IEnumerable<TDomain> newItems)
		{
			// newItems is enumerated after the clear, so a lazy sequence built over this same
			// collection would produce nothing.
			_items.Clear();
			_items.AddRange(newItems);
			Reset.Raise();
		}

		public event System.Action Reset;
	}
}
