using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Drawings;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Drawings.Selection;
using Common.Domain.Persistence;
using Common.Domain.Symbols;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Chart.Settings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The drawings of the full-screen chart: a tool of the drawings sheet adds its drawing (the first time after asking
    /// how drawings are set up: drawn by hand on the chart, or placed at once), and the drawing picked on the chart
    /// (a new one is) gets the drawing tools: remove, duplicate, lock, and edit, which opens the list of the symbol's
    /// drawings with their settings. A drawing that stands at one price (a horizontal line) also gets the alert button:
    /// a tap sets a bid alert at that price (in the symbol's digits), firing when the bid reaches it from where it is now, and a long press opens
    /// the symbol's price alerts.
    /// </summary>
    public sealed class ChartDrawingToolsPanelViewModel : NotifyPropertyChangedBase, IChartDrawingToolsPanelViewModel, IDisposable
    {
        private static readonly IMobileCommand Off = new MobileCommand(() => { }, () => false);
        private readonly string _symbolName;
        private readonly IMainThreadDrawingRepository _repository;
        private readonly IChartSettingsPersistenceService _chartSettings;
        private readonly IPersistenceService _persistenceService;
        private readonly INavigationService _navigationService;
        private readonly HashSet<IMainThreadDrawing> _observed = new();
        private readonly MobileCommand _createPriceAlertCommand;
        private IMainThreadDrawing _selected;

        public ChartDrawingToolsPanelViewModel(string symbolName, IMainThreadDrawingRepository repository, IChartSettingsPersistenceService chartSettings,
            IPersistenceService persistenceService, INavigationService navigationService, IColorSelectionService colorSelectionService,
            ISymbol symbol = null, PriceAlertsTabServices priceAlerts = null)
        {
            _symbolName = symbolName;
            _repository = repository;
            _chartSettings = chartSettings;
            _persistenceService = persistenceService;
            _navigationService = navigationService;
            RemoveCommand = new MobileCommand(() => _repository.Remove(_selected), () => _selected != null);
            DuplicateCommand = new MobileCommand(() => _repository.DuplicateDrawing(_symbolName, _selected.InstanceId), () => _selected != null);
            ToggleLockCommand = new MobileCommand(() =>
            {
                _selected.IsLocked = !_selected.IsLocked;
                RaisePropertyChanged(nameof(IsLocked));
            }, () => _selected != null);
            EditCommand = new MobileCommand(() => _navigationService.Navigate(
                new DrawingCollectionViewModel(_symbolName, _repository, colorSelectionService, _navigationService)));
            _createPriceAlertCommand = new MobileCommand(() =>
            {
                var price = Math.Round((decimal)AlertPrice.Value, symbol.DigitsInfo?.Digits ?? 5);
                priceAlerts.Repository.Create(_symbolName, symbol.Bid?.Value < price ? ConditionType.GreaterOrEqual : ConditionType.LessOrEqual,
                    price, QuoteType.Bid, null, true);
            }, () => priceAlerts != null && symbol?.Bid != null && AlertPrice != null && !priceAlerts.IsAccountSharedWithMe);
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

        public bool CanRotateClockwise => false;
        public bool CanRotateCounterclockwise => false;
        public bool IsCoordinatesEditingEnabled => false;
        public bool IsDrawingCoordinatesSheetOpen => false;
        public bool IsDrawingEditorSheetOpen => false;
        public bool IsDrawingLevelsSheetOpen => false;
        public bool IsDrawingLevelsVisible => false;
        public bool IsLocked => _selected?.IsLocked ?? false;
        public bool IsPriceAlertCreationSheetOpened => false;
        public IMobileCommand CreatePriceAlertCommand => _createPriceAlertCommand;
        public IMobileCommand DuplicateCommand { get; }
        public IMobileCommand EditCommand { get; }
        public IMobileCommand OpenDrawingCoordinatesSheetCommand => Off;
        public IMobileCommand OpenDrawingEditorSheetCommand => Off;
        public IMobileCommand OpenDrawingLevelsSheetCommand => Off;
        public IMobileCommand OpenPriceAlertScreenCommand { get; }
        public IMobileCommand RemoveCommand { get; }
        public IMobileCommand RotateClockwiseCommand => Off;
        public IMobileCommand RotateCounterclockwiseCommand => Off;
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
            RaisePropertyChanged(nameof(IsLocked));
            _createPriceAlertCommand.RaiseCanExecuteChanged();
            SelectedDrawingChanged?.Invoke();
        }

        private void Forget(IMainThreadDrawing drawing)
        {
            drawing.SelectedShapeChangedFromMainThread -= OnSelectionChanged;
            drawing.SelectedShapeUpdatedFromUiThread -= OnSelectionChanged;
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
