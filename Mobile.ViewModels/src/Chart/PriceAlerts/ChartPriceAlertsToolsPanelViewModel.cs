using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Core.Binding.Core;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Chart.Panels;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.PriceAlerts
{
    /// <summary>
    /// The user's alerts on the chart's symbol, as labels of the price panel while the chart's Price alerts option is on (they
    /// follow the alerts added, moved or removed anywhere), and the tools of the alert picked on the chart: duplicate, remove,
    /// and edit, whose sheet moves the label and saves the price on the hub when it closes (a price not above zero is refused:
    /// the alert stays as it was), as a drag of the label does when it is let go. An account shared with the user has its alerts
    /// shown, not changed.
    /// </summary>
    public sealed class ChartPriceAlertsToolsPanelViewModel : NotifyPropertyChangedBase, IChartPriceAlertsToolsPanelViewModel, IDisposable
    {
        private readonly ISymbol _symbol;
        private readonly PriceAlertsTabServices _services;
        private readonly ChartViewModel _chart;
        private readonly ChartPriceScrollablesViewModel _labels;
        private readonly IUIThreadDispatcher _uiThread;
        private readonly Dictionary<IPriceAlert, ChartPriceAlertViewModel> _shown = new();
        private List<IPriceAlert> _alerts = new();
        private Func<ChartSheetKind> _sheet = () => ChartSheetKind.None;
        private Action<ChartSheetKind> _showSheet = _ => { };
        private ChartPriceAlertViewModel _edited;

        public ChartPriceAlertsToolsPanelViewModel(ISymbol symbol, PriceAlertsTabServices services, ChartViewModel chart, IUIThreadDispatcher uiThread)
        {
            _symbol = symbol;
            _services = services;
            _chart = chart;
            _labels = (ChartPriceScrollablesViewModel)chart.MainPanelViewModel.ChartPriceScrollables;
            _uiThread = uiThread;
            DuplicateCommand = new MobileCommand(() =>
            {
                var alert = Picked.Alert;
                _services.Repository.Create(alert.SymbolName, alert.ConditionType, alert.Price, alert.QuoteType, alert.AlertMessage, alert.ShowAlert);
            }, CanChange);
            RemoveCommand = new MobileCommand(() => _services.Repository.Cancel(Picked.Alert.Id), CanChange);
            EditCommand = new MobileCommand(Edit, CanChange);
            services.Repository.Items.Changed += OnAlertsChanged;
            chart.ChartOptionsViewModel.PropertyChanged += OnOptionsChanged;
            _labels.PropertyChanged += OnPickChanged;
            OnAlertsChanged();
        }

        /// <summary>The alert picked on the chart, null when none is.</summary>
        public ChartPriceAlertViewModel Picked => _labels.TopItem as ChartPriceAlertViewModel;

        public IChartEditPriceAlertSheetViewModel EditSheet { get; private set; }
        public bool IsEditButtonSelected => _sheet() == ChartSheetKind.EditPriceAlert;
        public IMobileCommand DuplicateCommand { get; }
        public IMobileCommand EditCommand { get; }
        public IMobileCommand RemoveCommand { get; }

        /// <summary>The screen that shows the edit sheet: its sheet, read and set.</summary>
        public void ShowSheetsOn(Func<ChartSheetKind> sheet, Action<ChartSheetKind> showSheet)
        {
            _sheet = sheet;
            _showSheet = showSheet;
        }

        /// <summary>The screen's sheet changed: a closed edit sheet saves its price.</summary>
        public void OnSheetChanged()
        {
            RaisePropertyChanged(nameof(IsEditButtonSelected));
            if (_edited == null || _sheet() == ChartSheetKind.EditPriceAlert)
                return;
            var edited = _edited;
            _edited = null;
            Save(edited, EditSheet.Price);
        }

        private void Save(ChartPriceAlertViewModel label, decimal price)
        {
            if (price > 0 && price != label.Alert.Price && _shown.ContainsValue(label) && !_services.IsAccountSharedWithMe)
                _services.Repository.Modify(label.Alert.Id, price);
            else
                label.MoveTo(null);
        }

        private bool CanChange() => Picked != null && !_services.IsAccountSharedWithMe;

        private void Edit()
        {
            if (IsEditButtonSelected)
            {
                _showSheet(ChartSheetKind.None);
                return;
            }

            var edited = Picked;
            var sheet = new ChartEditPriceAlertSheetViewModel(_symbol, edited.Alert.Price);
            sheet.PropertyChanged += (_, _) =>
            {
                if (sheet.Price > 0)
                    edited.MoveTo(sheet.Price);
            };
            EditSheet = sheet;
            _edited = edited;
            RaisePropertyChanged(nameof(EditSheet));
            _showSheet(ChartSheetKind.EditPriceAlert);
        }

        /// <summary>The repository raises on the main thread: the symbol's alerts are taken there, the labels change on the UI thread.</summary>
        private void OnAlertsChanged()
        {
            var alerts = _services.Repository.Items.Where(a => a.SymbolName == _symbol.Name).ToList();
            _uiThread.ExecuteAsync(() =>
            {
                _alerts = alerts;
                Show();
            });
        }

        private void OnOptionsChanged(object sender, PropertyChangedEventArgs e) => Show();

        private void Show()
        {
            var wanted = _chart.ChartOptionsViewModel.Options.HasFlag(ChartOption.Alerts) ? _alerts : new List<IPriceAlert>();
            foreach (var alert in _shown.Keys.Except(wanted).ToList())
            {
                _shown[alert].Dispose();
                _labels.Remove(_shown[alert]);
                _shown.Remove(alert);
            }

            foreach (var alert in wanted.Where(a => !_shown.ContainsKey(a)))
            {
                _shown[alert] = new ChartPriceAlertViewModel(alert, _chart.MainPanelViewModel.PanelContext, _uiThread, label => Save(label, (decimal)label.Price));
                _labels.Add(_shown[alert]);
            }
        }

        /// <summary>The picked alert's label is expanded; another pick closes the edit sheet.</summary>
        private void OnPickChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(ChartPriceScrollablesViewModel.TopItem))
                return;
            foreach (var label in _shown.Values)
                label.IsExpanded = label == Picked;
            if (IsEditButtonSelected && _edited != Picked)
                _showSheet(ChartSheetKind.None);
            foreach (var command in new[] { DuplicateCommand, EditCommand, RemoveCommand })
                ((MobileCommand)command).RaiseCanExecuteChanged();
        }

        public void Dispose()
        {
            _services.Repository.Items.Changed -= OnAlertsChanged;
            _chart.ChartOptionsViewModel.PropertyChanged -= OnOptionsChanged;
            _labels.PropertyChanged -= OnPickChanged;
            foreach (var label in _shown.Values)
                label.Dispose();
        }
    }
}
