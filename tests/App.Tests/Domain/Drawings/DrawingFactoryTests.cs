/*
 * Tests DrawingFactory, which builds new drawing prototypes from the last edited settings and
 * rebuilds saved drawings from their mementos. The factory receives shared parameter and Fibonacci
 * level stores from test fields. A test can then save settings before creating a drawing and
 * inspect the stores afterwards. The other level providers yield null because no test creates
 * those kinds.
 */
using System;
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciArc.Levels;
using Common.Domain.Drawings.FibonacciExpansion.Levels;
using Common.Domain.Drawings.FibonacciFan.Levels;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Common.Domain.Drawings.FibonacciTimezones.Levels;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.Pitchfork.Levels;
using Common.Domain.Drawings.Selection;
using Common.Domain.Drawings.Text;
using Common.Domain.Persistence.Drawings;
using Core.Framework.Extension.Guid;
using Core.Framework.Extension.System;
using Xunit;

namespace App.Tests.Domain.Drawings
{
    public class DrawingFactoryTests
    {
        /// <summary>
        /// Fixes the chart's default magnet so that a prototype's MagnetType can be checked against
        /// Strong.
        /// </summary>
        private sealed class StrongMagnet : IChartDefaultMagnetTypeProvider
        {
            public MagnetType MagnetType => MagnetType.Strong;
        }

        /// <summary>
        /// A memento type the factory has no case for, used to reach its NotSupportedException
        /// path.
        /// </summary>
        private sealed class UnknownMemento : DrawingMemento
        {
        }

        private readonly LastEditedDrawingParametersProvider _parameters = new LastEditedDrawingParametersProvider(new DrawingParametersCollectionMemento());
        private readonly LastEditedFibonacciLevels _fibonacciLevels = new LastEditedFibonacciLevels(new Lazy<FibonacciLevelCollectionMemento>(() => new FibonacciLevelCollectionMemento()));

        private DrawingFactory CreateFactory() => new DrawingFactory(new GuidService(),
            new Lazy<ILastEditedFibonacciLevels>(() => _fibonacciLevels),
            new Lazy<ILastEditedFibonacciExpansionLevels>(() => null),
            new Lazy<ILastEditedPitchforkSchiffLevels>(() => null),
            new Lazy<ILastEditedPitchforkAndrewsLevels>(() => null),
            new Lazy<ILastEditedPitchforkModifiedSchiffLevels>(() => null),
            new Lazy<ILastEditedFibonacciTimezonesLevels>(() => null),
            new StrongMagnet(),
            new LastEditedTextDrawingParametersProvider(new TextDrawingDefaultsMemento()),
            _parameters,
            new Lazy<ILastEditedFibonacciArcLevels>(() => null),
            new Lazy<ILastEditedFibonacciFanLevels>(() => null));

        [Fact]
        public void Prototype_takes_the_last_edited_parameters_of_its_kind_and_a_copy_of_the_saved_levels()
        {
            var red = Color.FromArgb(255, 200, 0, 0);
            // Settings are saved per drawing type. A FibonacciRetracement prototype then takes the
            // red colour, line width 3, dash 2 and opacity 40.
            _parameters.SaveParameters(DrawingType.FibonacciRetracement, red, 3, 2, 40);

            var drawing = (MainThreadFibonacciRetracementPrototype)CreateFactory().CreatePrototype("EURUSD", DrawingType.FibonacciRetracement);

            Assert.Equal(("EURUSD", MagnetType.Strong, red, 3, 2, 40),
                (drawing.SymbolName, drawing.MagnetType, drawing.Color, drawing.LineWidth, drawing.LineDash, drawing.OpacityPercent));
            // Each new prototype gets a fresh instance id of 32 characters from GuidService.
            Assert.Equal(32, drawing.InstanceId.Length);
            Assert.Equal(_fibonacciLevels.Levels.Select(l => l.Percentage), drawing.Levels.Select(l => l.Percentage));
            // The prototype holds its own copies of the levels. Setting its first level to 9
            // leaves the stored first level at 0.
            drawing.Levels[0].Percentage = 9;
            Assert.Equal(0, _fibonacciLevels.Levels[0].Percentage);
        }

        [Fact]
        public void Saved_drawing_is_rebuilt_from_its_memento_and_an_unknown_memento_is_refused()
        {
            var memento = new HorizontalLineMemento { SymbolName = "EURUSD", Price = 1.1 };

            // The second argument becomes OriginalDrawingId, while InstanceId is kept from the
            // memento.
            var drawing = CreateFactory().Create(memento, "original");

            var line = Assert.IsType<HorizontalLine>(drawing);
            Assert.Equal((memento.InstanceId, "original", 1.1), (line.InstanceId, line.OriginalDrawingId, line.Price));
            Assert.Throws<NotSupportedException>(() => CreateFactory().Create(new UnknownMemento(), null));
        }

        [Fact]
        public void Text_prototype_is_styled_by_the_text_defaults_and_unplaced_kinds_are_refused()
        {
            var text = Assert.IsType<MainThreadTextPrototype>(CreateFactory().CreatePrototype("EURUSD", DrawingType.Text));
            var defaults = new TextDrawingDefaultsMemento();

            // Text size comes from TextSize and opacity from BorderColorOpacityPercent of a
            // default text memento.
            Assert.Equal((defaults.TextSize, defaults.BorderColorOpacityPercent), (text.TextSize, text.OpacityPercent));
            // A DrawingType with no prototype case is refused with NotSupportedException.
            Assert.Throws<NotSupportedException>(() => CreateFactory().CreatePrototype("EURUSD", (DrawingType)(-1)));
        }

        [Fact]
        public void Selection_from_the_main_thread_is_announced_only_when_it_changes()
        {
            var drawing = CreateFactory().Create(new HorizontalLineMemento(), null);
            var raised = 0;
            drawing.SelectedShapeChangedFromMainThread += _ => raised++;

            // The first Start selection is a change and raises the event. The repeated Start
            // compares equal and raises nothing. Nothing is a change again, which makes two raises
            // in total.
            drawing.SetSelectedShapeFromMainThread(new SelectedBeam(BeamSelectedShape.Start));
            drawing.SetSelectedShapeFromMainThread(new SelectedBeam(BeamSelectedShape.Start));
            drawing.SetSelectedShapeFromMainThread(SelectedShape.Nothing);

            Assert.Equal(2, raised);
        }
    }
}
