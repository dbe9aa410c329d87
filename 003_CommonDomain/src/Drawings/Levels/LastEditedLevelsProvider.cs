/*
 * Maps a drawing with levels to the store that remembers the last-edited levels for that drawing
 * kind. It holds one store per kind, all received through the constructor, and GetLevels tests the
 * drawing's interfaces in a fixed order and returns the first match. Pitchforks are split further
 * by PitchforkType into Andrews, Schiff and Modified Schiff stores. A drawing matching none of the
 * checks ends in an ArgumentOutOfRangeException, so every levels-bearing drawing that reports
 * updates needs a case here.
 */
using System;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciArc.Levels;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciExpansion.Levels;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.FibonacciTimezones.Levels;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Pitchfork.Levels;
using Core.Container.Attributes;
 
namespace Common.Domain.Drawings.Levels
{
	/// <summary>
	/// Provider responsible for getting last edited entities.
	/// </summary>
	[Export(InstanceKind.Default, typeof(ILastEditedLevelsProvider))]
	public class LastEditedLevelsProvider : ILastEditedLevelsProvider
	{
		#region Fields

		/// <summary>
		/// GetLevels returns these instances as they are, so all drawings of one kind write into
		/// the same shared store.
		/// </summary>
		private readonly ILastEditedFibonacciLevels _lastEditedFibonacciLevels;
		private readonly ILastEditedPitchforkSchiffLevels _lastEditedPitchforkSchiffLevels;
		private readonly ILastEditedPitchforkAndrewsLevels _lastEditedPitchforkAndrewsLevels;
		private readonly ILastEditedPitchforkModifiedSchiffLevels _lastEditedPitchforkModifiedSchiffLevels;
		private readonly ILastEditedFibonacciExpansionLevels _lastEditedFibonacciExpansionLevels;
		private readonly ILastEditedFibonacciArcLevels _lastEditedFibonacciArcLevels;
		private readonly ILastEditedFibonacciTimezonesLevels _lastEditedFibonacciTimezonesLevels;
		#endregion

		#region Constructors

		public LastEditedLevelsProvider(
				ILastEditedFibonacciLevels lastEditedFibonacciLevels,
				ILastEditedPitchforkSchiffLevels lastEditedPitchforkSchiffLevels,
				ILastEditedPitchforkAndrewsLevels lastEditedPitchforkAndrewsLevels,
				ILastEditedPitchforkModifiedSchiffLevels lastEditedPitchforkModifiedSchiffLevels,
				ILastEditedFibonacciExpansionLevels lastEditedFibonacciExpansionLevels,
				ILastEditedFibonacciArcLevels lastEditedFibonacciArcLevels,
				ILastEditedFibonacciTimezonesLevels lastEditedFibonacciTimezonesLevels)
		{
			_lastEditedFibonacciLevels = lastEditedFibonacciLevels;
			_lastEditedPitchforkSchiffLevels = lastEditedPitchforkSchiffLevels;
			_lastEditedPitchforkAndrewsLevels = lastEditedPitchforkAndrewsLevels;
			_lastEditedPitchforkModifiedSchiffLevels = lastEditedPitchforkModifiedSchiffLevels;
			// The assignment order differs from the parameter order, but each field receives its
			// own matching parameter.
			_lastEditedFibonacciArcLevels = lastEditedFibonacciArcLevels;
			_lastEditedFibonacciExpansionLevels = lastEditedFibonacciExpansionLevels;
			_lastEditedFibonacciTimezonesLevels = lastEditedFibonacciTimezonesLevels;
		}


		#endregion

		#region ILastEditedLevelsProvider Members

		/// <summary>
		/// Gets last edited object by given object implements IDrawingWithLevels.
		/// </summary>
		/// <param name="drawingWithLevels">Object implements IDrawingWithLevels.</param>
		public ILastEditedLevels GetLevels(IDrawingWithLevels drawingWithLevels)
		{
			// Checks run in sequence, so a drawing implementing several of these interfaces goes
			// to the first one listed; for example, one that is both a retracement and an
			// expansion gets the Fibonacci store.
			if (drawingWithLevels is IMainThreadFibonacciRetracement)
				return _lastEditedFibonacciLevels;

			if (drawingWithLevels is IMainThreadFibonacciExpansion)
				return _lastEditedFibonacciExpansionLevels;

			if (drawingWithLevels is IMainThreadPitchfork)
			{
				// The cast cannot yield null here because the is check above has just passed.
				var mainThreadPitchfork = drawingWithLevels as IMainThreadPitchfork;

				// A PitchforkType outside these three cases leaves the switch without returning,
				// falls through to the arc and timezone checks, and then reaches the exception.
				switch (mainThreadPitchfork.PitchforkType)
				{
					case PitchforkType.Andrews:
						return _lastEditedPitchforkAndrewsLevels;
					case PitchforkType.Schiff:
						return _lastEditedPitchforkSchiffLevels;
					case PitchforkType.ModifiedSchiff:
						return _lastEditedPitchforkModifiedSchiffLevels;
				}
			}

			if (drawingWithLevels is IMainThreadFibonacciArc)
				return _lastEditedFibonacciArcLevels;

			if (drawingWithLevels is IMainThreadFibonacciTimezones)
				return _lastEditedFibonacciTimezonesLevels;

			// Thrown with no message or parameter name, for any drawing that matched none of the
			// checks above.
			throw new ArgumentOutOfRangeException();
		}

		#endregion
	}
}
