using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Drawings;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Levels;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Drawings.Selection;
using Common.Domain.Persistence;
using Common.Domain.Symbols;
using Core.Binding.Core;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The drawings of the full-screen chart: a tool of the drawings sheet adds its drawing (the first time after asking
    /// how drawings are set up: drawn by hand on the chart, or placed at once), and the drawing picked on the chart
    /// (a new one is) gets the drawing tools: remove, duplicate, lock, rotate (a drawing that turns), and the sheets of the chart
    /// screen: the editor (a tap; its Advanced and a long press open the list of the symbol's drawings with all their settings),
    /// the points' coordinates and the levels (a drawing that has them). A tap on the open sheet's button closes it; another
    /// drawing picked closes it too. A locked drawing neither turns nor moves: its rotate and coordinates buttons hide and
    /// its points' fields refuse values. A drawing that stands at one price (a horizontal line) also gets the alert button:
    /// a tap opens the create-alert sheet at that price (in the symbol's digits), whose ask or bid choice sets an alert firing when
    /// that quote reaches it from where it is now (the line is removed unless it is to be left), and a long press opens the symbol's price alerts.
    /// </summary>
    public sealed class ChartDrawingToolsPanelViewModel : NotifyPropertyChangedBase, IChartDrawingToolsPanelViewModel, IDisposable
    {
        private readonly string _symbolName;
        private readonly IMainThreadDrawingRepository _repository;
        private readonly IChartSettingsPersistenceService _chartSettings;
        private readonly IPersistenceService _persistenceService;
        private readonly INavigationService _navigationService;
        private readonly HashSet<IMainThreadDrawing> _observed = new();
        private readonly MobileCommand _createPriceAlertCommand;
        private readonly IColorSelectionService _colorSelectionService;
        private readonly IShapePresentedInSheetPanelService _shapePresentedInSheetPanelService;
        private readonly int _digits;
        private IMainThreadDrawing _selected;
        private Func<ChartSheetKind> _sheet = () => ChartSheetKind.None;
        private Action<ChartSheetKind> _showSheet = _ => { };

        public ChartDrawingToolsPanelViewModel(string symbolName, IMainThreadDrawingRepository repository, IChartSettingsPersistenceService chartSettings,
            IPersistenceService persistenceService, INavigationService navigationService, IColorSelectionService colorSelectionService,
            ISymbol symbol = null, PriceAlertsTabServices priceAlerts = null, IShapePresentedInSheetPanelService shapePresentedInSheetPanelService = null,
            IUIThreadDispatcher uiThread = null)
        {
            _colorSelectionService = colorSelectionService;
            _shapePresentedInSheetPanelService = shapePresentedInSheetPanelService;
            _digits = symbol?.DigitsInfo?.Digits ?? 5;
            _symbolName = symbolName;
            _repository = repository;
            _chartSettings = chartSettings;
            _persistenceService = persistenceService;
            _navigationService = navigationService;
            RemoveCommand = new MobileCommand(() => _repository.Remove(_selected), () => _selected != null);
            DuplicateCommand = new MobileCommand(() => _repository.DuplicateDrawing(_symbolName, _selected.InstanceId), () => _selected != null);
            ToggleLockCommand = new MobileCommand(() => _selected.IsLocked = !_selected.IsLocked, () => _selected != null);
            EditCommand = new MobileCommand(() => _navigationService.Navigate(
                new DrawingCollectionViewModel(_symbolName, _repository, uiThread, colorSelectionService, _navigationService)));
            OpenDrawingEditorSheetCommand = new MobileCommand(() => ToggleSheet(ChartSheetKind.DrawingDetailsSheet,
                () => DrawingDetailsSheet = DrawingSheets.Editor(_selected, _colorSelectionService, () => EditCommand.Execute())), () => _selected != null);
            OpenDrawingCoordinatesSheetCommand = new MobileCommand(() => ToggleSheet(ChartSheetKind.DrawingCoordinatesSheet, () =>
            {
                // The chart shows the point the sheet opens at picked (the first one), as the sheet's panel presents it.
                _shapePresentedInSheetPanelService?.SetDefaultShapeIfNeeded(_selected);
                DrawingCoordinatesSheet = DrawingSheets.Coordinates(_selected, _digits);
            }), () => IsCoordinatesEditingEnabled);
            OpenDrawingLevelsSheetCommand = new MobileCommand(() =>
            {
                if (_selected is IMainThreadFibonacciFan fan)
                    ToggleSheet(ChartSheetKind.PriceTimeLevelsSheet, () => PriceTimeLevelsSheet = DrawingSheets.PriceTimeLevels(fan));
                else
                    ToggleSheet(ChartSheetKind.DrawingLevelsSheet, () => DrawingLevelsSheet = DrawingSheets.Levels((IDrawingWithLevels)_selected));
            }, () => IsDrawingLevelsVisible);
            RotateClockwiseCommand = new MobileCommand(() => Rotate(RotationDirection.Clockwise), () => CanRotateClockwise);
            RotateCounterclockwiseCommand = new MobileCommand(() => Rotate(RotationDirection.Counterclockwise), () => CanRotateCounterclockwise);
            _createPriceAlertCommand = new MobileCommand(() => ToggleSheet(ChartSheetKind.CreatePriceAlert, () =>
            {
                var line = _selected;
                ChartCreatePriceAlertSheetViewModel sheet = null;
                sheet = new ChartCreatePriceAlertSheetViewModel(symbol, Math.Round((decimal)AlertPrice.Value, symbol.DigitsInfo?.Digits ?? 5),
                    () => symbol.Ask?.Value, () => symbol.Bid?.Value, (quote, condition) =>
                    {
                        priceAlerts.Repository.Create(_symbolName, condition, sheet.Price, quote, null, true);
                        _showSheet(ChartSheetKind.None);
                        if (!sheet.LeaveHorizontalLine)
                            _repository.Remove(line);
                    });
                CreatePriceAlertSheet = sheet;
            }), () => priceAlerts != null && symbol?.Bid != null && AlertPrice != null && !priceAlerts.IsAccountSharedWithMe);
            OpenPriceAlertScreenCommand = new MobileCommand(() => _navigationService.Navigate(new ChartPriceAlertsViewModel(symbol, priceAlerts)),
                () => priceAlerts != null);
            _repository.Items.Changed += OnDrawingsChanged;
            OnDrawingsChanged();
        }

        /// <summary>The drawing picked on the chart, null when none is.</summary>
        public IMainThreadDrawing SelectedDrawing => _selected;

        public event Action SelectedDrawingChanged;

        /// <summary>Adds a drawing of the chart's symbol from the chart's sheet.</summary>
        public void AddDrawing(DrawingType drawingType)
        {
            void Add() => _repository.AddDrawing(_symbolName, drawingType, true);
            if (_persistenceService.GetMementoBy<ChartDrawingsSetUpSwitcherMemento>().IsShown)
            {
                Add();
                return;
            }

            _navigationService.Navigate(new ChartDrawingsSetUpSwitcherViewModel(_persistenceService, _navigationService, MobileStrings.HowToSetUpANewDrawing,
                _chartSettings.DrawingPlacementMode == DrawingPlacementMode.ManualPlacement, drawingShape =>
                {
                    _chartSettings.DrawingPlacementMode = drawingShape ? DrawingPlacementMode.ManualPlacement : DrawingPlacementMode.DefaultPlacement;
                    Add();
                }));
        }

        /// <summary>The screen that shows the picked drawing's sheets: its sheet, read and set.</summary>
        public void ShowSheetsOn(Func<ChartSheetKind> sheet, Action<ChartSheetKind> showSheet)
        {
            _sheet = sheet;
            _showSheet = showSheet;
        }

        /// <summary>The screen's sheet changed: the sheet buttons follow it.</summary>
        public void OnSheetChanged()
        {
            RaisePropertyChanged(nameof(IsDrawingEditorSheetOpen));
            RaisePropertyChanged(nameof(IsDrawingCoordinatesSheetOpen));
            RaisePropertyChanged(nameof(IsDrawingLevelsSheetOpen));
            RaisePropertyChanged(nameof(IsPriceAlertCreationSheetOpened));
        }

        public Sheet.DrawingDetails.IDrawingDetailsSheetViewModel DrawingDetailsSheet { get; private set; }
        public Sheet.DrawingDetails.IDrawingCoordinatesSheetViewModel DrawingCoordinatesSheet { get; private set; }
        public Sheet.DrawingDetails.IDrawingLevelsSheetViewModel DrawingLevelsSheet { get; private set; }
        public Sheet.DrawingDetails.IPriceTimeLevelsSheetViewModel PriceTimeLevelsSheet { get; private set; }
        public IChartCreatePriceAlertSheetViewModel CreatePriceAlertSheet { get; private set; }

        public bool CanRotateClockwise => _selected is IRotatable && !_selected.IsLocked;
        public bool CanRotateCounterclockwise => CanRotateClockwise;
        public bool IsCoordinatesEditingEnabled => _selected != null && !_selected.IsLocked;
        public bool IsDrawingCoordinatesSheetOpen => _sheet() == ChartSheetKind.DrawingCoordinatesSheet;
        public bool IsDrawingEditorSheetOpen => _sheet() == ChartSheetKind.DrawingDetailsSheet;
        public bool IsDrawingLevelsSheetOpen => _sheet() is ChartSheetKind.DrawingLevelsSheet or ChartSheetKind.PriceTimeLevelsSheet;
        public bool IsDrawingLevelsVisible => _selected is IDrawingWithLevels or IMainThreadFibonacciFan;
        public bool IsLocked => _selected?.IsLocked ?? false;
        public bool IsPriceAlertCreationSheetOpened => _sheet() == ChartSheetKind.CreatePriceAlert;
        public IMobileCommand CreatePriceAlertCommand => _createPriceAlertCommand;
        public IMobileCommand DuplicateCommand { get; }
        public IMobileCommand EditCommand { get; }
        public IMobileCommand OpenDrawingCoordinatesSheetCommand { get; }
        public IMobileCommand OpenDrawingEditorSheetCommand { get; }
        public IMobileCommand OpenDrawingLevelsSheetCommand { get; }
        public IMobileCommand OpenPriceAlertScreenCommand { get; }
        public IMobileCommand RemoveCommand { get; }
        public IMobileCommand RotateClockwiseCommand { get; }
        public IMobileCommand RotateCounterclockwiseCommand { get; }
        public IMobileCommand ToggleLockCommand { get; }

        /// <summary>The price an alert from the picked drawing is set at: a placed horizontal line's.</summary>
        private double? AlertPrice => (_selected as IHorizontalLine)?.Price;

        private void OnDrawingsChanged()
        {
            var drawings = _repository.Items.ToList();
            foreach (var drawing in drawings.Where(_observed.Add))
            {
                drawing.SelectedShapeChangedFromMainThread += OnSelectionChanged;
                drawing.SelectedShapeUpdatedFromUiThread += OnSelectionChanged;
                drawing.SettingsChanged += OnSettingsChanged;
            }

            foreach (var drawing in _observed.Where(d => !drawings.Contains(d)).ToList())
                Forget(drawing);
            OnSelectionChanged(null);
        }

        private void OnSelectionChanged(IMainThreadDrawing _)
        {
            var selected = _repository.Items.FirstOrDefault(d => d is not IMainThreadDrawingPrototype && d.SelectedShape != null && d.SelectedShape is not Nothing);
            if (selected == _selected)
                return;
            _selected = selected;
            if (_sheet() is ChartSheetKind.DrawingDetailsSheet or ChartSheetKind.DrawingCoordinatesSheet or ChartSheetKind.DrawingLevelsSheet or ChartSheetKind.PriceTimeLevelsSheet or ChartSheetKind.CreatePriceAlert)
                _showSheet(ChartSheetKind.None);
            RaiseToolsChanged();
            _createPriceAlertCommand.RaiseCanExecuteChanged();
            SelectedDrawingChanged?.Invoke();
        }

        /// <summary>The picked drawing's tools follow its settings, its lock too (locked here or in the drawing list).</summary>
        private void OnSettingsChanged(IMainThreadDrawing drawing)
        {
            if (drawing != _selected)
                return;
            if (_selected.IsLocked && _sheet() == ChartSheetKind.DrawingCoordinatesSheet)
                _showSheet(ChartSheetKind.None);
            RaiseToolsChanged();
        }

        /// <summary>Shows the sheet made for the picked drawing, or closes it when it shows.</summary>
        private void ToggleSheet(ChartSheetKind kind, Action create)
        {
            if (_sheet() == kind)
            {
                _showSheet(ChartSheetKind.None);
                return;
            }

            create();
            RaisePropertyChanged(kind switch
            {
                ChartSheetKind.DrawingDetailsSheet => nameof(DrawingDetailsSheet),
                ChartSheetKind.DrawingCoordinatesSheet => nameof(DrawingCoordinatesSheet),
                ChartSheetKind.CreatePriceAlert => nameof(CreatePriceAlertSheet),
                ChartSheetKind.PriceTimeLevelsSheet => nameof(PriceTimeLevelsSheet),
                _ => nameof(DrawingLevelsSheet),
            });
            _showSheet(kind);
        }

        /// <summary>Turns the picked drawing; an open coordinates sheet is made again, so its fields show the turned points.</summary>
        private void Rotate(RotationDirection direction)
        {
            ((IRotatable)_selected).Rotate(direction);
            if (!IsDrawingCoordinatesSheetOpen)
                return;
            DrawingCoordinatesSheet = DrawingSheets.Coordinates(_selected, _digits);
            RaisePropertyChanged(nameof(DrawingCoordinatesSheet));
        }

        private void RaiseToolsChanged()
        {
            RaisePropertyChanged(nameof(IsLocked));
            RaisePropertyChanged(nameof(CanRotateClockwise));
            RaisePropertyChanged(nameof(CanRotateCounterclockwise));
            RaisePropertyChanged(nameof(IsCoordinatesEditingEnabled));
            RaisePropertyChanged(nameof(IsDrawingLevelsVisible));
            foreach (var command in new[] { OpenDrawingEditorSheetCommand, OpenDrawingCoordinatesSheetCommand, OpenDrawingLevelsSheetCommand, RotateClockwiseCommand, RotateCounterclockwiseCommand })
                ((MobileCommand)command).RaiseCanExecuteChanged();
        }

        private void Forget(IMainThreadDrawing drawing)
        {
            drawing.SelectedShapeChangedFromMainThread -= OnSelectionChanged;
            drawing.SelectedShapeUpdatedFromUiThread -= OnSelectionChanged;
            drawing.SettingsChanged -= OnSettingsChanged;
            _observed.Remove(drawing);
        }

        public void Dispose()
        {
            _repository.Items.Changed -= OnDrawingsChanged;
            foreach (var drawing in _observed.ToList())
                Forget(drawing);
        }
    }
}
