using System;
using Common.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// True while the balance line must be hidden because the soft keyboard is shown.
    /// </summary>
    public interface IKeyboardBasedHideBalanceLineValueSource : IValueSource<bool>, IDisposable
    {
    }
}
