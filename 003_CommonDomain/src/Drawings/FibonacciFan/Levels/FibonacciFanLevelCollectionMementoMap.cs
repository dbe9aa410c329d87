/*
 * Persists the fan level memento as two collections keyed PriceLevels and TimeLevels, each read
 * and replaced through the memento's array properties.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciFan.Levels
{
	public class FibonacciFanLevelCollectionMementoMap : ClassMap<FibonacciFanLevelCollectionMemento>
	{
		public FibonacciFanLevelCollectionMementoMap()
		{
			MapAsCollection("PriceLevels", m => m.PriceLevels, (m, value) => m.PriceLevels = value);
			MapAsCollection("TimeLevels", m => m.TimeLevels, (m, value) => m.TimeLevels = value);
		}
	}
}
