/*
 * Keeps the last-edited level settings in step with the drawings held by the main-thread
 * repository. On construction it hooks every drawing already present and then follows ItemsAdded
 * and ItemsRemoved, subscribing to LevelsUpdated on drawings that have levels and on Fibonacci
 * fans. When a drawing's levels change, the general case asks the provider for the matching store
 * and copies the drawing's Levels into it, while a fan writes its price and time levels to its own
 * store. Dispose detaches the repository handlers first and then unhooks the drawings still in the
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciArc.Levels;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciExpansion.Levels;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciFan.Levels;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.FibonacciTimezones.Levels;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Pitchfork.Levels;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
 
namespace Common.Domain.Drawings.Levels
{
	/// <summary>
	/// Object responsible for tracking last edited levels.
	/// </summary>
	[Export(InstanceKind.Default, typeof(ILastEditedLevelsObserver))]
	public class LastEditedLevelsObserver : ILastEditedLevelsObserver, IDisposable
	{
		#region Members

		private readonly IMainThreadDrawingRepository _drawingRepository;

		private readonly ILastEditedFibonacciFanLevels _lastEditedFibonacciFanLevels;

		private readonly ILastEditedLevelsProvider _lastEditedLevelsProvider;

		#endregion

		#region Constructors

		public LastEditedLevelsObserver(IMainThreadDrawingRepository drawingRepository,
										ILastEditedLevelsProvider lastEditedLevelsProvider,
										ILastEditedFibonacciFanLevels lastEditedFibonacciFanLevels)
		{
			_drawingRepository = drawingRepository;
			_lastEditedLevelsProvider = lastEditedLevelsProvider;
			_lastEditedFibonacciFanLevels = lastEditedFibonacciFanLevels;

			// Drawings already in the repository are hooked here, because the ItemsAdded handler
			// attached next only sees drawings passed to it from then on.
			Subscribe(_drawingRepository.Items);

			_drawingRepository.Items.ItemsAdded += Subscribe;
			_drawingRepository.Items.ItemsRemoved += Unsubscribe;
		}

		#endregion

		#region Members

		private void Unsubscribe(IReadOnlyCollection<IMainThreadDrawing> drawings)
		{
			foreach (var levels in drawings.OfType<IDrawingWithLevels>())
				levels.LevelsUpdated -= OnLevelsUpdated;

			foreach (var fibonacciFan in drawings.OfType<IMainThreadFibonacciFan>())
				fibonacciFan.LevelsUpdated -= OnLevelsUpdated;
		}

		/// <summary>
		/// A drawing that is both IDrawingWithLevels and IMainThreadFibonacciFan is hooked by both
		/// loops; the compiler picks the OnLevelsUpdated overload whose parameter matches each
		/// event's delegate type.
		/// </summary>
		private void Subscribe(IReadOnlyCollection<IMainThreadDrawing> drawings)
		{
			foreach (var levels in drawings.OfType<IDrawingWithLevels>())
				levels.LevelsUpdated += OnLevelsUpdated;

			foreach (var fibonacciFan in drawings.OfType<IMainThreadFibonacciFan>())
				fibonacciFan.LevelsUpdated += OnLevelsUpdated;
		}

		private void OnLevelsUpdated(IDrawingWithLevels drawingWithLevels)
		{
			// GetLevels throws ArgumentOutOfRangeException for a drawing kind it has no store for,
			// so any IDrawingWithLevels that raises LevelsUpdated must be mapped in the provider.
			_lastEditedLevelsProvider.GetLevels(drawingWithLevels).SetLevels(drawingWithLevels.Levels);
		}

		private void OnLevelsUpdated(IMainThreadFibonacciFan fibonacciFan)
		{
			_lastEditedFibonacciFanLevels.SetLevels(fibonacciFan.PriceLevels, fibonacciFan.TimeLevels);
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or
		/// resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Collection handlers are removed first so no later ItemsAdded call can hook a drawing
			// after the final Unsubscribe below.
			_drawingRepository.Items.ItemsAdded -= Subscribe;
			_drawingRepository.Items.ItemsRemoved -= Unsubscribe;

			Unsubscribe(_drawingRepository.Items);
		}

		#endregion
	}
}
