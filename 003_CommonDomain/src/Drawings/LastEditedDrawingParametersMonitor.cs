/*
 * Keeps last-edited drawing settings current by listening to SettingsChanged on the drawings in
 * the main-thread repository. At construction it subscribes to the drawings already present and to
 * the repository's add and remove notifications, so drawings added later gain the handler and
 * removed ones lose it. Each settings change goes to the text-drawing provider for text drawings
 * and to the general per-type provider for all others. Dispose undoes all three kinds of
 * subscription.
 */
using System.Collections.Generic;
using Common.Domain.Chart;
using Common.Domain.Drawings.Text;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Drawings
{
	[Export(InstanceKind.Singleton, typeof (ILastEditedDrawingParametersMonitor))]
	public class LastEditedDrawingParametersMonitor : ILastEditedDrawingParametersMonitor
	{
		private readonly IMainThreadDrawingRepository _drawingRepository;
		private readonly ILastEditedDrawingParametersProvider _lastEditedDrawingParametersProvider;
		private readonly ILastEditedTextDrawingParametersProvider _lastEditedTextDrawingParametersProvider;

		public LastEditedDrawingParametersMonitor(IMainThreadDrawingRepository drawingRepository, ILastEditedDrawingParametersProvider lastEditedDrawingParametersProvider, ILastEditedTextDrawingParametersProvider lastEditedTextDrawingParametersProvider)
		{
			_drawingRepository = drawingRepository;
			_lastEditedDrawingParametersProvider = lastEditedDrawingParametersProvider;
			_lastEditedTextDrawingParametersProvider = lastEditedTextDrawingParametersProvider;
			_drawingRepository.Items.ItemsAdded += OnDrawingsAdded;
			_drawingRepository.Items.ItemsRemoved += OnDrawingsRemoved;
			// ItemsAdded is only attached just above, so drawings already in the repository need
			// this separate pass to be subscribed.
			_drawingRepository.Items.ForEach(SubscribeToDrawingSettingsChanged);
		}

		private void OnDrawingsAdded(IReadOnlyCollection<IMainThreadDrawing> newItems)
		{
			newItems.ForEach(SubscribeToDrawingSettingsChanged);
		}

		private void OnDrawingsRemoved(IReadOnlyCollection<IMainThreadDrawing> removedItems)
		{
			removedItems.ForEach(UnsubscribeFromDrawingSettingsChanged);
		}

		private void SubscribeToDrawingSettingsChanged(IMainThreadDrawing drawing)
		{
			drawing.SettingsChanged += OnDrawingSettingsChanged;
		}


		private void UnsubscribeFromDrawingSettingsChanged(IMainThreadDrawing drawing)
		{
			drawing.SettingsChanged -= OnDrawingSettingsChanged;
		}

		private void OnDrawingSettingsChanged(IMainThreadDrawing drawing)
		{
			// Drawings without opacity yield 0, which is also the default opacity of the per-type
			// SaveParameters.
			var opacityPercent = (drawing as IDrawingWithOpacity)?.OpacityPercent ?? 0;
			var textDrawing = drawing as IMainThreadText;
			// Text drawings are saved only through the text provider, and the early return keeps
			// them out of the per-type dictionary. The drawing's Color is passed as the border
			// color.
			if (textDrawing != null)
			{
				_lastEditedTextDrawingParametersProvider.SaveParameters(textDrawing.Color, textDrawing.OpacityPercent,
					textDrawing.TextColor,
					textDrawing.TextColorOpacityPercent, textDrawing.BackgroundColor,
					textDrawing.BackgroundColorOpacityPercent, textDrawing.TextSize);
				return;
			}

			_lastEditedDrawingParametersProvider.SaveParameters(
				drawing.DrawingType, drawing.Color, drawing.LineWidth, drawing.LineDash,
				opacityPercent);
		}

		public void Dispose()
		{
			_drawingRepository.Items.ItemsAdded -= OnDrawingsAdded;
			_drawingRepository.Items.ItemsRemoved -= OnDrawingsRemoved;
			// Drawings still in the repository at dispose time lose the handler here; those
			// removed earlier were already unsubscribed by OnDrawingsRemoved.
			_drawingRepository.Items.ForEach(UnsubscribeFromDrawingSettingsChanged);
		}
	}
}
