/*
 * Checks that the drawing list view model shows only the drawings of its own symbol and reacts to
 * changes in the repository. Each test fills an in-memory repository and builds the list over it.
 * It then drives item commands and checks the effect on the domain drawing, the list and the
 * repository.
 */
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Drawings;
using Xunit;

namespace App.Tests.ViewModels.Chart
{
    public class DrawingCollectionTests
    {
        /// <summary>
        /// In-memory drawing repository: only Items and Remove are backed by the collection, and
        /// every other operation throws NotSupportedException, so an unexpected call from the view
        /// model fails the test.
        /// </summary>
        private sealed class Repository : IMainThreadDrawingRepository
        {
            public readonly RepositoryItemsCollection<IMainThreadDrawing> Drawings = new();
            public IRepositoryItems<IMainThreadDrawing> Items => Drawings;
            public void Remove(IMainThreadDrawing drawing) => Drawings.Remove(drawing);
            public void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart) => throw new System.NotSupportedException();
            public void DuplicateDrawing(string symbolName, string originalDrawingId) => throw new System.NotSupportedException();
            public void CreateDrawingFromPrototype(string prototypeDrawingId) => throw new System.NotSupportedException();
            public void DeleteDrawingPrototypes() => throw new System.NotSupportedException();
        }

        /// <summary>
        /// Builds a horizontal line on the given symbol at price 1.1, passing null as the second
        /// constructor argument.
        /// </summary>
        private static HorizontalLine Line(string symbol) => new(new HorizontalLineMemento { SymbolName = symbol, Price = 1.1 }, null);

        [Fact]
        public void The_list_shows_the_symbols_drawings_and_deleting_or_locking_one_changes_the_drawing()
        {
            var repository = new Repository();
            var mine = Line("EURUSD");
            // Only one of the two drawings is on "EURUSD", the symbol the list is built for, so
            // the list must filter out the "GBPUSD" line.
            repository.Drawings.AddRange(new IMainThreadDrawing[] { mine, Line("GBPUSD") });
            var list = new DrawingCollectionViewModel("EURUSD", repository, TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());

            var item = Assert.Single(list.Drawings);
            Assert.Equal("Horizontal Line", item.Title);
            item.ToggleLockCommand.Execute();
            // Locking through the item changes the underlying drawing, and the item reports the
            // same state.
            Assert.True(mine.IsLocked);
            Assert.True(item.IsLocked);

            // Removing goes through the repository's Remove, so the list empties and the
            // repository keeps only the "GBPUSD" line.
            item.RemoveCommand.Execute();
            Assert.True(list.IsEmpty);
            Assert.Single(repository.Drawings);
        }

        [Fact]
        public void A_drawing_added_later_is_scrolled_to_and_the_others_keep_their_state()
        {
            var repository = new Repository();
            repository.Drawings.Add(Line("EURUSD"));
            var list = new DrawingCollectionViewModel("EURUSD", repository, TradeApp.WatchlistTests.Thread<Core.Framework.Extension.Threading.IUIThreadDispatcher>());
            var first = list.Drawings[0];
            first.ToggleIsExpandedCommand.Execute();
            // No scroll target is set for drawings that exist when the list is created.
            Assert.Null(list.IndexToScroll);

            // Adding to the repository after construction must reach the list through the
            // collection's change notification.
            repository.Drawings.Add(Line("EURUSD"));

            Assert.Equal(2, list.Drawings.Count);
            // The existing item object is kept, not rebuilt, which is why its expanded state
            // survives the addition.
            Assert.Same(first, list.Drawings[0]);
            Assert.True(first.IsExpanded);
            // IndexToScroll is an index into DrawingCollection, enumerated as objects, and it must
            // land on the newly added second drawing.
            Assert.Same(list.Drawings[1], System.Linq.Enumerable.ElementAt(System.Linq.Enumerable.Cast<object>(list.DrawingCollection), list.IndexToScroll.Value));
        }
    }
}
