/*
 * Makes sure a drawing has a selected point that the sheet panel can show. SetDefaultShapeIfNeeded
 * first asks IsShapePresentedInSheetPanel whether the drawing's current SelectedShape is one of
 * the point values that panel presents for that kind of drawing. If it is, nothing changes.
 * Otherwise SetDefaultShape picks a default point from the drawing's interface type and hands it
 * to SetSelectedShapeFromMainThread. The Export attribute registers one instance for the whole
 * application; it keeps no state of its own between calls.
 */
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Ellipse;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Selection;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using System;

using Core.Container.Attributes;

namespace Common.Domain.Drawings
{
	/// <summary>
	/// if there is a point that's shown to the user, the point for the particular drawing instance is selected. Otherwise, calls IMainThreadDrawing.SetSelectedShapeFromMainThread
	/// on the default point
	/// </summary>
	[Export(InstanceKind.SingleInstancePerApplication, typeof(IShapePresentedInSheetPanelService))]
	public sealed class ShapePresentedInSheetPanelService : IShapePresentedInSheetPanelService
	{
		/// <summary>
		/// Leaves an already presentable selection alone, so calling this repeatedly never
		/// overwrites a point the user picked.
		/// </summary>
		public void SetDefaultShapeIfNeeded(IMainThreadDrawing mainThreadDrawing)
		{
			if (IsShapePresentedInSheetPanel(mainThreadDrawing)) return;
			SetDefaultShape(mainThreadDrawing);
		}

		private static bool IsShapePresentedInSheetPanel(IMainThreadDrawing mainThreadDrawing)
		{
			// Type patterns never match null, so a null SelectedShape falls through to default and
			// gets a default point like Nothing does.
			switch (mainThreadDrawing.SelectedShape)
			{
				case Nothing nothing:
					return false;
				// Only the end points count; any other part of the drawing, such as its body,
				// makes the selection not presentable and triggers a default.
				case SelectedBeam beam:
					return beam.Value == BeamSelectedShape.Start || beam.Value == BeamSelectedShape.End;
				case SelectedEquidistantPriceChannel channel:
					return channel.Value == EquidistantPriceChannelSelectedShape.Start ||
					       channel.Value == EquidistantPriceChannelSelectedShape.AdditionalMiddle ||
					       channel.Value == EquidistantPriceChannelSelectedShape.End;
				// Retracement, arc, timezones and fan selections carry BeamSelectedShape values
				// and are checked against Start and End like a beam.
				case SelectedFibonacciRetracement retracement:
					return retracement.Value == BeamSelectedShape.Start || retracement.Value == BeamSelectedShape.End;
				case SelectedFibonacciExpansion expansion:
					return expansion.Value == FibonacciExpansionSelectedShape.A ||
					       expansion.Value == FibonacciExpansionSelectedShape.B ||
					       expansion.Value == FibonacciExpansionSelectedShape.C;
				// Horizontal and vertical line selections count as presented whatever they hold.
				case SelectedHorizontalLine horizontalLine:
					return true;
				case SelectedText text:
					// Text and rectangle accept only corners A and C, while the ellipse accepts
					// only A1 to D1.
					return text.Value == RectangleSelectedShape.A || text.Value == RectangleSelectedShape.C;
				case SelectedRectangle rect:
					return rect.Value == RectangleSelectedShape.A || rect.Value == RectangleSelectedShape.C;
				case SelectedEllipse ellipse:
					return ellipse.Value == RectangleSelectedShape.A1 ||
					       ellipse.Value == RectangleSelectedShape.B1 ||
					       ellipse.Value == RectangleSelectedShape.C1 ||
					       ellipse.Value == RectangleSelectedShape.D1;
				case SelectedTriangle triangle:
					return triangle.Value == TriangleSelectedShape.A ||
				           triangle.Value == TriangleSelectedShape.B ||
				           triangle.Value == TriangleSelectedShape.C;
				case SelectedPitchfork pitchfork:
					return pitchfork.Value == PitchforkSelectedShape.A ||
					       pitchfork.Value == PitchforkSelectedShape.B ||
					       pitchfork.Value == PitchforkSelectedShape.C;
				case SelectedVerticalLine verticalLine:
					return true;
				case SelectedFibonacciArc arc:
					return arc.Value == BeamSelectedShape.Start || arc.Value == BeamSelectedShape.End;
				case SelectedFibonacciTimezones tz:
					return tz.Value == BeamSelectedShape.Start || tz.Value == BeamSelectedShape.End;
				case SelectedFibonacciFan fan:
					return fan.Value == BeamSelectedShape.Start || fan.Value == BeamSelectedShape.End;
				// An unknown selection type is treated as not presented, so SetDefaultShape then
				// runs and may throw.
				default:
					return false;
			}
		}

		/// <summary>
		/// Chooses the default from the drawing's own interface, not from the old selection, so a
		/// mismatched selection type is replaced too.
		/// </summary>
		private static void SetDefaultShape(IMainThreadDrawing mainThreadDrawing)
		{
			SelectedShape shape;

			// Cases are tried in order and the first match wins, so a drawing implementing several
			// listed interfaces gets the earliest case's default.
			switch (mainThreadDrawing)
			{
				case IMainThreadBeam _:
					shape = new SelectedBeam(BeamSelectedShape.Start);
					break;
				case IMainThreadEquidistantPriceChannel _:
					shape = new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Start);
					break;
				case IMainThreadText _:
					shape = new SelectedText(RectangleSelectedShape.A);
					break;
				case IMainThreadEllipse _:
					shape = new SelectedEllipse(RectangleSelectedShape.A1);
					break;
				case IMainThreadRectangle _:
					shape = new SelectedRectangle(RectangleSelectedShape.A);
					break;
                case IMainThreadFibonacciRetracement _:
					shape = new SelectedFibonacciRetracement(BeamSelectedShape.Start);
					break;
                case IMainThreadFibonacciExpansion _:
					shape = new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.A);
					break;
				case IHorizontalLine _:
					shape = new SelectedHorizontalLine();
					break;
				case IVerticalLine _:
					shape = new SelectedVerticalLine();
					break;
				case IMainThreadTriangle _:
					shape = new SelectedTriangle(TriangleSelectedShape.A);
					break;
				case IMainThreadPitchfork _:
					shape = new SelectedPitchfork(PitchforkSelectedShape.A);
					break;
				case IMainThreadFibonacciArc _:
					shape = new SelectedFibonacciArc (BeamSelectedShape.Start);
					break;
				case IMainThreadFibonacciTimezones _:
					shape = new SelectedFibonacciTimezones (BeamSelectedShape.Start);
					break;
				case IMainThreadFibonacciFan _:
					shape = new SelectedFibonacciFan (BeamSelectedShape.Start);
					break;

				// A drawing type not listed here throws before any selection is set, so its
				// current selection stays as it was.
				default:
					throw new InvalidOperationException();
			}

			mainThreadDrawing.SetSelectedShapeFromMainThread(shape);
		}
	}
}
