/*
 * Maps DrawingParametersCollectionMemento for persistence, storing its Parameters dictionary of
 * per-drawing-type settings as a dictionary under the name "Parameters".
 */
using System.Collections.Generic;
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings
{
	public class DrawingParametersCollectionMementoMap : ClassMap<DrawingParametersCollectionMemento>
	{
		public DrawingParametersCollectionMementoMap()
		{
			MapAsDictionary<Dictionary<DrawingType, DrawingParametersMemento>>("Parameters", t => t.Parameters,
				(t, value) => t.Parameters = value);
		}
	}
}
