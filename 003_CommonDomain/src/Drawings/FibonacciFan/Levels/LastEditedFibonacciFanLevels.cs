/*
 * Keeps the most recently edited fan levels: until SetLevels is called, each read builds fresh
 * DrawingLevel objects from a lazily loaded memento; afterwards the given arrays are returned and
 * their values are copied into that memento.
 */
using System;
using System.Linq;
using Common.Domain.Drawings.Levels;
using Common.Domain.Extensions;
using Common.Domain.Persistence.Drawings;
using Core.Container.Attributes;

namespace Common.Domain.Drawings.FibonacciFan.Levels
{
	[Export(default(InstanceKind), typeof(ILastEditedFibonacciFanLevels))]
	public class LastEditedFibonacciFanLevels : ILastEditedFibonacciFanLevels
	{
		/// <summary>
		/// Lazy defers obtaining the memento until a getter or SetLevels first needs it.
		/// </summary>
		private readonly Lazy<FibonacciFanLevelCollectionMemento> _memento;
		private IDrawingLevel[] _priceLevels;
		private IDrawingLevel[] _timeLevels;

		public LastEditedFibonacciFanLevels(Lazy<FibonacciFanLevelCollectionMemento> memento)
		{
			_memento = memento;
		}

		public IDrawingLevel[] PriceLevels
		{
			// Without stored levels, every read returns a new array of new objects, so changes
			// made to them are not kept.
			get { return _priceLevels ?? _memento.Value.PriceLevels.Select(levelMemento => (IDrawingLevel)new DrawingLevel(levelMemento)).ToArray(); }
			private set { _priceLevels = value; }
		}

		public IDrawingLevel[] TimeLevels
		{
			get { return _timeLevels ?? _memento.Value.TimeLevels.Select(levelMemento => (IDrawingLevel)new DrawingLevel(levelMemento)).ToArray(); }
			private set { _timeLevels = value; }
		}

		public void SetLevels(IDrawingLevel[] priceLevels, IDrawingLevel[] timeLevels)
		{
			PriceLevels = priceLevels;
			TimeLevels = timeLevels;
			UpdateMementoes(_memento.Value.PriceLevels, priceLevels);
			UpdateMementoes(_memento.Value.TimeLevels, timeLevels);
		}

		private static void UpdateMementoes(System.Collections.Generic.IReadOnlyList<DrawingLevelMemento> mementoLevels, System.Collections.Generic.IReadOnlyList<IDrawingLevel> updatedLevels)
		{
			// Walks the updated list by index, so mementoLevels needs at least as many entries;
			// memento entries past its count keep their old values.
			for (var i = 0; i < updatedLevels.Count; i++)
			{
				var memento = mementoLevels[i];
				var updated = updatedLevels[i];

				memento.IsDisplayed = updated.IsDisplayed;
				memento.Percentage = updated.Percentage;
				memento.LineDash = updated.LineDash;
				memento.LineWidth = updated.LineWidth;
				memento.Color = updated.Color.ToColorMemento();
			}
		}
	}
}
