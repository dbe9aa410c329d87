/*
 * Maps each drawing settings sheet icon to a drawable id through one switch, served by a single
 * shared Instance. Some icons share an image: NotCombined and SeriesCalculationIn1MinuteInterval,
 * TargetNormal and SeriesCalculationIn5MinutesInterval, and TargetAllRays and
 * SeriesCalculationIn1HourInterval each return the same id. Values without a case throw, so every
 * icon the sheet can show needs a case here.
 */
using System;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class SheetDrawingParameterIconToImageIdConverter : ValueConverter<SheetDrawingParameterIcon, int>
	{
		public static readonly SheetDrawingParameterIconToImageIdConverter Instance =
			new SheetDrawingParameterIconToImageIdConverter();

		private SheetDrawingParameterIconToImageIdConverter()
		{
		}

		protected override int TypedConvert(SheetDrawingParameterIcon value, object parameter)
		{
			switch (value)
			{
				case SheetDrawingParameterIcon.AlphabeticUpLeftIcon:
					return 2131165595;
				case SheetDrawingParameterIcon.AlphabeticUpRightIcon:
					return 2131165594;
				case SheetDrawingParameterIcon.AlphabeticIndividualX1Y1Icon:
					return 2131165591;
				case SheetDrawingParameterIcon.AlphabeticUpCenterIcon:
					return 2131165593;
				case SheetDrawingParameterIcon.AlphabeticIndividualX1Y1Arm:
					return 2131165590;
				case SheetDrawingParameterIcon.AlphabeticIndividualX1Y1ArmWithIntegerArm:
					throw new ArgumentOutOfRangeException("Integer arm is not implemented. Please, fix.");
				case SheetDrawingParameterIcon.AlphabeticIndividualX2Y1Arm:
					return 2131165592;
				case SheetDrawingParameterIcon.CurveTypeNormal:
					return 2131165577;
				case SheetDrawingParameterIcon.CurveTypeArc:
					return 2131165578;
				case SheetDrawingParameterIcon.CurveTypeInverseArc:
					return 2131165579;
				case SheetDrawingParameterIcon.CurveTypeFlattenArc:
					return 2131165580;
				case SheetDrawingParameterIcon.Direction1Down:
					return 2131165585;
				case SheetDrawingParameterIcon.FontBold:
					return 2131165581;
				case SheetDrawingParameterIcon.FontItalic:
					return 2131165582;
				case SheetDrawingParameterIcon.FontUnderline:
					return 2131165583;
				case SheetDrawingParameterIcon.Placement:
					return 2131165584;
				case SheetDrawingParameterIcon.NotCombined:
					return 2131165573;
				case SheetDrawingParameterIcon.TargetNormal:
					return 2131165574;
				case SheetDrawingParameterIcon.TargetAllRays:
					return 2131165575;
				case SheetDrawingParameterIcon.TargetAllRaysDirection:
					return 2131165576;
				case SheetDrawingParameterIcon.Unpaying:
					return 2131165596;
				case SheetDrawingParameterIcon.SeriesCalculationIn15MinutesInterval:
					return 2131165597;
				// This returns the same id as NotCombined, so both show one image, and changing
				// either id splits them.
				case SheetDrawingParameterIcon.SeriesCalculationIn1MinuteInterval:
					return 2131165573;
				// This returns the same id as TargetNormal.
				case SheetDrawingParameterIcon.SeriesCalculationIn5MinutesInterval:
					return 2131165574;
				// This returns the same id as TargetAllRays.
				case SheetDrawingParameterIcon.SeriesCalculationIn1HourInterval:
					return 2131165575;
				case SheetDrawingParameterIcon.TextAlignmentLeft:
					return 2131165496;
				case SheetDrawingParameterIcon.TextAlignmentCenter:
					return 2131165498;
				case SheetDrawingParameterIcon.TextAlignmentRight:
					return 2131165497;
				case SheetDrawingParameterIcon.ShowLabel:
					return 2131166014;
				case SheetDrawingParameterIcon.Lock:
					return 2131165989;
				case SheetDrawingParameterIcon.ExtendLeft:
					return 2131165569;
				case SheetDrawingParameterIcon.ExtendRight:
					return 2131165486;
				case SheetDrawingParameterIcon.Fill:
					return 2131165495;
				case SheetDrawingParameterIcon.RayLeft:
					return 2131165998;
				case SheetDrawingParameterIcon.RayRight:
					return 2131165997;
				case SheetDrawingParameterIcon.PlacementInside:
					return 2131165598;
				default:
					// Any icon value without a case, such as an integer cast to the enum, throws
					// with that value attached.
					throw new ArgumentOutOfRangeException(nameof(value), value, null);
			}
		}
	}
}
