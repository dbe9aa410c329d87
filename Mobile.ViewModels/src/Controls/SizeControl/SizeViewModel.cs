/*
 * Connects the lot entry to the order's symbol. Changing the symbol passes its lot constraints to
 * SizeValuesViewModel. Size converts the valid lot value into volume by multiplying by the
 * symbol's lot size. The Changed event is subscribed before SetSymbol, so the first validation
 * already reaches OnValueChanged and announces Size.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.SizeControl
{
    /// <summary>
    /// An order's size in lots of its symbol; Size turns it into the units the trade commands take.
    /// </summary>
    public sealed class SizeViewModel : NotifyPropertyChangedBase, ISizeViewModel
    {
        private readonly IValueSource<bool> _isLimitedRiskAccount;
        private ISymbol _symbol;

        public SizeViewModel(ISymbol symbol, IValueSource<bool> isLimitedRiskAccount)
        {
            _isLimitedRiskAccount = isLimitedRiskAccount;
            SizeValuesViewModel.Changed += OnValueChanged;
            SetSymbol(symbol);
        }

        public SizeValuesViewModel SizeValuesViewModel { get; } = new SizeValuesViewModel();

        /// <summary>The entry's errors (those of SizeValuesViewModel).</summary>
        public Mobile.ViewModels.Validation.ValidationErrors Errors => SizeValuesViewModel.Errors;

        /// <summary>
        /// False when no source was given.
        /// </summary>
        public bool IsLimitedRiskAccount => _isLimitedRiskAccount?.Value ?? false;

        /// <summary>
        /// Null when there is no symbol or the entry is invalid. Otherwise, 0.5 lots with a lot
        /// size of 100000 passes a volume of 50000.
        /// </summary>
        public Size Size => _symbol == null || !SizeValuesViewModel.IsValid ? null
            : Size.FromVolume(SizeValuesViewModel.Value * _symbol.LotSize, _symbol.LotSize);

        public event Action SizeChanged;

        public void SetSymbol(ISymbol symbol)
        {
            _symbol = symbol;
            // A null symbol passes null constraints, which leaves only the positivity check.
            SizeValuesViewModel.SetConstraints(symbol?.LotsConstraints);
        }

        /// <summary>
        /// Size is computed on read, so this announcement and the event are how consumers learn of
        /// a new value.
        /// </summary>
        private void OnValueChanged()
        {
            RaisePropertyChanged(nameof(Size));
            SizeChanged?.Invoke();
        }
    }
}
