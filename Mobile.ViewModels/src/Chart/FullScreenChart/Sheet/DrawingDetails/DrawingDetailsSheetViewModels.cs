/*
 * View models for the sheets of a selected drawing. The details, coordinates and price/time levels
 * sheets share a generic strip base that owns a fixed list of parameters and keeps at most one of
 * them selected; the levels sheet only holds its rows. The strip subscribes to each parameter's
 * Tapped event when it is built. A tap on a parameter that has contained parameters toggles the
 * selection, and every tap then refreshes all parameters. Changing the selection clears IsSelected
 * on the old parameter and sets it on the new one before notifying. The details sheet adds the
 * text-edit parameter and wraps an edit callback in a command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
    /// <summary>The selected drawing's sheet: its text (text drawings), its parameter strip, and Advanced (all settings).</summary>
    public interface IDrawingDetailsSheetViewModel : INotifyPropertyChanged
    {
        TextParameterViewModel TextDrawingTextEditParameter { get; }
        IReadOnlyList<IDrawingParametersSheetParameterViewModel> Parameters { get; }
        IDrawingParametersSheetParameterViewModel SelectedParameter { get; }
        IMobileCommand EditDrawingCommand { get; }
    }

    /// <summary>The sheet of a drawing's anchor points (coordinates).</summary>
    public interface IDrawingCoordinatesSheetViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IDrawingParametersSheetParameterViewModel> Parameters { get; }
        IDrawingParametersSheetParameterViewModel SelectedParameter { get; }
    }

    /// <summary>The sheet of a drawing's levels (one settings row each).</summary>
    public interface IDrawingLevelsSheetViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<object> Parameters { get; }
    }

    /// <summary>The sheet of a drawing's price and time levels, one titled parameter each.</summary>
    public interface IPriceTimeLevelsSheetViewModel : INotifyPropertyChanged
    {
        IReadOnlyList<IDrawingParametersSheetTextParameterViewModel> Parameters { get; }
        IDrawingParametersSheetTextParameterViewModel SelectedParameter { get; }
    }

    /// <summary>
    /// A strip of parameters of which at most one is selected: tapping a parameter that has contained parameters
    /// selects it (its rows show under the strip), tapping it again unselects it. After each tap every parameter
    /// re-reads what it shows.
    /// </summary>
    public abstract class DrawingParametersStripViewModel<TParameter> : NotifyPropertyChangedBase where TParameter : class
    {
        /// <summary>
        /// Null means no parameter is selected and no contained rows are shown.
        /// </summary>
        private TParameter _selectedParameter;

        protected DrawingParametersStripViewModel(IEnumerable<TParameter> parameters)
        {
            // The input is copied into a list once, so later taps and refreshes see the same
            // instances the handlers were attached to.
            Parameters = parameters.ToList();
            // Only items that derive from DrawingParametersSheetParameterViewModelBase raise taps
            // and can be refreshed or selected; other items are listed but never react. The
            // handlers are not removed anywhere in this class.
            foreach (var parameter in Parameters.OfType<DrawingParametersSheetParameterViewModelBase>())
                parameter.Tapped += OnTapped;
        }

        public IReadOnlyList<TParameter> Parameters { get; }

        public TParameter SelectedParameter
        {
            get => _selectedParameter;
            // Clears the old parameter's IsSelected flag before the new one is flagged, so at most
            // one parameter shows as selected; PropertyChanged is raised on every assignment, even
            // an unchanged one.
            private set
            {
                if (_selectedParameter is DrawingParametersSheetParameterViewModelBase old)
                    old.IsSelected = false;
                _selectedParameter = value;
                if (value is DrawingParametersSheetParameterViewModelBase selected)
                    selected.IsSelected = true;
                RaisePropertyChanged();
            }
        }

        private void OnTapped(DrawingParametersSheetParameterViewModelBase parameter)
        {
            // A parameter without contained rows never changes the selection. Tapping the selected
            // parameter again gives null and closes its rows; tapping another one moves the
            // selection. For example, with A selected, tapping A leaves nothing selected, and
            // tapping B selects B and clears A's flag. A tapped parameter that is not a TParameter
            // casts to null, which clears the selection.
            if (parameter.ContainedParameters.Count > 0)
                SelectedParameter = ReferenceEquals(parameter, _selectedParameter) ? null : parameter as TParameter;
            // Every parameter re-reads its display after every tap, including taps that leave the
            // selection unchanged.
            foreach (var p in Parameters.OfType<DrawingParametersSheetParameterViewModelBase>())
                p.Refresh();
        }
    }

    /// <summary>
    /// The selected drawing's main sheet. It is the selectable parameter strip plus the text-edit
    /// parameter of text drawings and a command that calls the given edit callback each time it
    /// runs.
    /// </summary>
    public sealed class DrawingDetailsSheetViewModel : DrawingParametersStripViewModel<IDrawingParametersSheetParameterViewModel>, IDrawingDetailsSheetViewModel
    {
        public DrawingDetailsSheetViewModel(IEnumerable<IDrawingParametersSheetParameterViewModel> parameters, TextParameterViewModel textDrawingTextEditParameter, Action editDrawing)
            : base(parameters)
        {
            TextDrawingTextEditParameter = textDrawingTextEditParameter;
            EditDrawingCommand = new MobileCommand(editDrawing);
        }

        public TextParameterViewModel TextDrawingTextEditParameter { get; }
        public IMobileCommand EditDrawingCommand { get; }
    }

    /// <summary>
    /// The coordinates sheet, with the strip's tap-to-select behaviour and no members of its own.
    /// </summary>
    public sealed class DrawingCoordinatesSheetViewModel : DrawingParametersStripViewModel<IDrawingParametersSheetParameterViewModel>, IDrawingCoordinatesSheetViewModel
    {
        public DrawingCoordinatesSheetViewModel(IEnumerable<IDrawingParametersSheetParameterViewModel> parameters) : base(parameters)
        {
        }
    }

    /// <summary>
    /// The strip over titled text parameters; only those that derive from the shared parameter base
    /// react to taps.
    /// </summary>
    public sealed class PriceTimeLevelsSheetViewModel : DrawingParametersStripViewModel<IDrawingParametersSheetTextParameterViewModel>, IPriceTimeLevelsSheetViewModel
    {
        public PriceTimeLevelsSheetViewModel(IEnumerable<IDrawingParametersSheetTextParameterViewModel> parameters) : base(parameters)
        {
        }
    }

    /// <summary>
    /// Holds the level rows as untyped objects copied once into a list, with no selection and no
    /// tap handling.
    /// </summary>
    public sealed class DrawingLevelsSheetViewModel : NotifyPropertyChangedBase, IDrawingLevelsSheetViewModel
    {
        public DrawingLevelsSheetViewModel(IEnumerable<object> parameters) => Parameters = parameters.ToList();

        public IReadOnlyList<object> Parameters { get; }
    }
}
