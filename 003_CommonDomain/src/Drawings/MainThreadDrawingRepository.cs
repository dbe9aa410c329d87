/*
 * Keeps the chart's main-thread drawings and the persisted AllDrawingsMemento in step. Each real
 * drawing is built from a DrawingMemento held in the memento's Drawings list. It is recorded in a
 * drawing-to-memento map, kept in the finished collection, and wired so that any settings or point
 * change requests a periodic save. Prototypes are unsaved drafts kept in a separate collection,
 * and Items joins the two collections for callers. The constructor rebuilds drawings from the
 * mementos already loaded; adding, duplicating and promoting a prototype append a memento before
 * building the drawing, and removing a drawing undoes each of those steps.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Chat;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Joint;

namespace Common.Domain.Drawings
{
    [Export(InstanceKind.Singleton, typeof(IMainThreadDrawingRepository))]
    public sealed class MainThreadDrawingRepository : IMainThreadDrawingRepository, IDisposable
    {
        private readonly IChartDefaultMagnetTypeProvider _chartDefaultMagnetTypeProvider;
        private readonly AllDrawingsMemento _memento;
        private readonly IDrawingFactory _drawingFactory;
        private readonly IDrawingMementoFactory _drawingMementoFactory;
        private readonly IChartPersistencePeriodicSaveService _chartPersistencePeriodicSaveService;
        private readonly ICopyDrawingSettingsService _copyDrawingSettingsService;
        private readonly IDrawingPlacementModeDetectionService _placementModeDetectionService;
        /// <summary>
        /// Draft drawings. AddDrawingPrototype clears this collection before adding, so it holds at
        /// most one prototype. Prototypes never get a memento or a map entry, and they do not
        /// trigger saves.
        /// </summary>
        private readonly RepositoryItemsCollection<IMainThreadDrawing> _drawingPrototypes =
            new RepositoryItemsCollection<IMainThreadDrawing>();
        /// <summary>
        /// Links each real drawing to the exact memento instance stored in _memento.Drawings, so
        /// that removing the drawing can remove that same instance from the persisted list.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<IMainThreadDrawing, DrawingMemento>
            _drawingToMementoMap =
                new System.Collections.Generic.Dictionary<IMainThreadDrawing, DrawingMemento>();
        /// <summary>
        /// Real drawings, each backed by a memento. Only AddDrawingFromMemento adds to it and only
        /// RemoveRealDrawing takes from it.
        /// </summary>
        private readonly RepositoryItemsCollection<IMainThreadDrawing> _finishedDrawings =
            new RepositoryItemsCollection<IMainThreadDrawing>();

        public MainThreadDrawingRepository(AllDrawingsMemento memento, IDrawingFactory drawingFactory,
            IDrawingMementoFactory drawingMementoFactory, ICopyDrawingSettingsService copyDrawingSettingsService,
            IChartDefaultMagnetTypeProvider chartDefaultMagnetTypeProvider,
            IDrawingPlacementModeDetectionService placementModeDetectionService,
            IChartPersistencePeriodicSaveService chartPersistencePeriodicSaveService,
            IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory)
        {
            ThreadAssert.IsMain();

            _memento = memento;
            _drawingFactory = drawingFactory;
            _drawingMementoFactory = drawingMementoFactory;
            _copyDrawingSettingsService = copyDrawingSettingsService;
            _chartDefaultMagnetTypeProvider = chartDefaultMagnetTypeProvider;
            _placementModeDetectionService = placementModeDetectionService;
            _chartPersistencePeriodicSaveService = chartPersistencePeriodicSaveService;
            // Items must be created before RestoreDrawingsFromMemento runs, because the restored
            // drawings go into _finishedDrawings, which Items wraps.
            Items = jointRepositoryItemsCollectionFactory.Create<IMainThreadDrawing>(_finishedDrawings,
                _drawingPrototypes);
            // Rebuilding drawings from a memento that is already stored requests no save, unlike
            // the other add paths.
            RestoreDrawingsFromMemento();
        }

        public IRepositoryItems<IMainThreadDrawing> Items { get; }

        public void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart)
        {
            ThreadAssert.IsMain();

            // Any mode other than DefaultPlacement produces a draft prototype rather than a persisted drawing.
            switch (_placementModeDetectionService.GetPlacementMode(addedFromChart))
            {
                case DrawingPlacementMode.DefaultPlacement:
                    AddRealDrawing(symbolName, drawingType);
                    break;
                default:
                    AddDrawingPrototype(symbolName, drawingType);
                    break;
            }
        }

        public void DuplicateDrawing(string symbolName, string originalDrawingId)
        {
            var originalDrawing = Items.FirstOrDefault(d => d.InstanceId == originalDrawingId);

            if (originalDrawing == null)
            {
                return;
            }

            // CopySettings copies the settings but not the points. The copy's memento joins the
            // persisted list, and the new drawing is given originalDrawingId so the factory can
            // relate it to its source. A missing id is ignored.
            var duplicateDrawingMemento = _copyDrawingSettingsService.CopySettings(originalDrawing);
            _memento.Drawings.Add(duplicateDrawingMemento);
            AddDrawingFromMemento(duplicateDrawingMemento, originalDrawingId);
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
        }

        public void CreateDrawingFromPrototype(string prototypeDrawingId)
        {
            var prototypeDrawing = Items.FirstOrDefault(d => d.InstanceId == prototypeDrawingId);

            if (prototypeDrawing == null)
            {
                return;
            }

            // Unlike DuplicateDrawing, this copy includes the prototype's points, so the real
            // drawing appears where the draft was placed.
            var drawingMemento = _copyDrawingSettingsService.CopySettingsAndPoints(prototypeDrawing);
            _memento.Drawings.Add(drawingMemento);
            // The new drawing's frame is selected first, and then the draft is cleared so that it
            // no longer shows next to its real copy.
            SelectDrawingFrame(AddDrawingFromMemento(drawingMemento));
            DeleteDrawingPrototypes();
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
        }

        public void Remove(IMainThreadDrawing drawing)
        {
            ThreadAssert.IsMain();

            // Type decides the path: anything that implements IMainThreadDrawingPrototype only
            // leaves the prototype collection. Every other drawing goes through memento removal.
            switch (drawing)
            {
                case IMainThreadDrawingPrototype _:
                    RemoveDrawingPrototype(drawing);
                    break;
                default:
                    RemoveRealDrawing(drawing);
                    break;
            }
        }

        public void DeleteDrawingPrototypes()
        {
            _drawingPrototypes.Clear();
        }

        private void RemoveRealDrawing(IMainThreadDrawing drawing)
        {
            // The dictionary indexer throws KeyNotFoundException for a drawing that was never
            // added through AddDrawingFromMemento, before anything has been changed.
            var memento = _drawingToMementoMap[drawing];
            _memento.Drawings.Remove(memento);
            drawing.SettingsChanged -= OnDrawingSettingsChanged;
            drawing.PointsUpdatedFromUiThread -= OnDrawingSettingsChanged;
            drawing.PointsUpdatedFromMainThread -= OnDrawingSettingsChanged;
            _finishedDrawings.Remove(drawing);
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
            // The map entry is dropped last. Until then, the lookup above is the only link between
            // the drawing and its persisted memento.
            _drawingToMementoMap.Remove(drawing);
        }

        private void RemoveDrawingPrototype(IMainThreadDrawing drawing)
        {
            _drawingPrototypes.Remove(drawing);
        }

        private void AddRealDrawing(string symbolName, DrawingType drawingType)
        {
            var drawingMemento = CreateDrawingMemento(symbolName, drawingType);
            // The memento is appended before the drawing is built, so that a save requested by the
            // drawing's events already includes it.
            _memento.Drawings.Add(drawingMemento);
            AddDrawingFromMemento(drawingMemento);
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
        }

        private void RestoreDrawingsFromMemento()
        {
            foreach (var drawingMemento in _memento.Drawings)
            {
                AddDrawingFromMemento(drawingMemento);
            }
        }

        private IMainThreadDrawing AddDrawingFromMemento(DrawingMemento drawingMemento,
            string? originalDrawingId = null)
        {
            // All three change events go to the same handler, so a change to either settings or
            // points only asks the periodic save service to save.
            var drawing = _drawingFactory.Create(drawingMemento, originalDrawingId);
            drawing.SettingsChanged += OnDrawingSettingsChanged;
            // A drawing moved on the chart's side (its coordinates sheet) or turned (rotated) is saved as a settings change is.
            drawing.PointsUpdatedFromUiThread += OnDrawingSettingsChanged;
            drawing.PointsUpdatedFromMainThread += OnDrawingSettingsChanged;
            // Dictionary.Add throws ArgumentException if the factory returns a drawing that is
            // already mapped.
            _drawingToMementoMap.Add(drawing, drawingMemento);
            _finishedDrawings.Add(drawing);
            return drawing;
        }

        private void AddDrawingPrototype(string symbolName, DrawingType drawingType)
        {
            // Starting a new draft discards any previous one. For example, picking a line tool and
            // then a rectangle tool leaves only the rectangle prototype.
            _drawingPrototypes.Clear();
            var drawingPrototype = _drawingFactory.CreatePrototype(symbolName, drawingType);
            _drawingPrototypes.Add(drawingPrototype);
        }

        // Public: a tap on a drawing on the chart picks its frame as a new drawing's is (Mobile.ViewModels DrawingsController).
        public static void SelectDrawingFrame(IMainThreadDrawing mainThreadDrawing)
        {
            // The first matching interface wins. Vertical and horizontal lines get no selection,
            // every other listed kind gets its frame shape, and an unlisted kind throws
            // InvalidOperationException.
            Selection.SelectedShape shape = mainThreadDrawing switch
            {
                VerticalLine.IVerticalLine _ => Selection.SelectedShape.Nothing,
                HorizontalLine.IHorizontalLine _ => Selection.SelectedShape.Nothing,
                Beam.IMainThreadBeam _ => new Selection.SelectedBeam(Selection.BeamSelectedShape.Frame),
                Triangle.IMainThreadTriangle _ => new Selection.SelectedTriangle(Selection.TriangleSelectedShape
                    .Frame),
                Text.IMainThreadText _ => new Selection.SelectedText(Selection.RectangleSelectedShape.Frame),
                Ellipse.IMainThreadEllipse _ => new Selection.SelectedEllipse(Selection.RectangleSelectedShape.Frame),
                Rectangle.IMainThreadRectangle _ => new Selection.SelectedRectangle(Selection.RectangleSelectedShape
                    .Frame),
                Pitchfork.IMainThreadPitchfork _ => new Selection.SelectedPitchfork(Selection.PitchforkSelectedShape
                    .Frame),
                FibonacciRetracement.IMainThreadFibonacciRetracement _
                    => new Selection.SelectedFibonacciRetracement(Selection.BeamSelectedShape.Frame),
                FibonacciExpansion.IMainThreadFibonacciExpansion _
                    => new Selection.SelectedFibonacciExpansion(Selection.FibonacciExpansionSelectedShape.Frame),
                EquidistantChannel.IMainThreadEquidistantPriceChannel _ => new Selection
                        .SelectedEquidistantPriceChannel(Selection.EquidistantPriceChannelSelectedShape.Frame),
                FibonacciArc.IMainThreadFibonacciArc _ => new Selection.SelectedFibonacciArc(Selection.BeamSelectedShape
                    .Frame),
                FibonacciTimezones.IMainThreadFibonacciTimezones _ => new Selection.SelectedFibonacciTimezones(Selection
                    .BeamSelectedShape.Frame),
                FibonacciFan.IMainThreadFibonacciFan _ => new Selection.SelectedFibonacciFan(Selection.BeamSelectedShape
                    .Frame),
                _ => throw new InvalidOperationException()
            };

            mainThreadDrawing.SetSelectedShapeFromMainThread(shape);
        }

        /// <summary>
        /// The drawing argument is not used; every change leads to the same save request.
        /// </summary>
        private void OnDrawingSettingsChanged(IMainThreadDrawing obj)
        {
            _chartPersistencePeriodicSaveService.RequestSettingsSave();
        }

        private DrawingMemento CreateDrawingMemento(string symbolName, DrawingType drawingType)
        {
            // A new memento takes its type's defaults from the factory. The symbol and the chart's
            // current default magnet type are then stamped on it.
            var drawingMemento = _drawingMementoFactory.Create(drawingType);
            drawingMemento.SymbolName = symbolName;
            drawingMemento.MagnetType = _chartDefaultMagnetTypeProvider.MagnetType;
            return drawingMemento;
        }

        public void Dispose()
        {
            // Detaches the save handler from every drawing in Items. The collections and mementos
            // are left as they are.
            foreach (var mainThreadDrawing in Items)
            {
                mainThreadDrawing.SettingsChanged -= OnDrawingSettingsChanged;
                mainThreadDrawing.PointsUpdatedFromUiThread -= OnDrawingSettingsChanged;
                mainThreadDrawing.PointsUpdatedFromMainThread -= OnDrawingSettingsChanged;
            }
        }
    }
}
