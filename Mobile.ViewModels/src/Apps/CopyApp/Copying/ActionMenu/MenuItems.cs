/*
 * Menu item view models for investment actions. Each concrete class fixes a localized caption and
 * wraps the given action in a MobileCommand. A marker interface per kind lets the view tell the
 * items apart. Only the equity stop loss item has a subtitle.
 */
using System;
using System.ComponentModel;
using Core.Binding.Core;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu.MenuItems
{
    /// <summary>
    /// These interfaces are empty and only mark an item's kind.
    /// </summary>
    public interface IAddFundsMenuItemViewModel : IActionMenuItemViewModel { }
    public interface IRemoveFundsMenuItemViewModel : IActionMenuItemViewModel { }
    public interface IRestartCopyingMenuItemViewModel : IActionMenuItemViewModel { }
    public interface ISetEquityStopLossMenuItemViewModel : IActionMenuItemViewModel { }
    public interface IStartCopyingMenuItemViewModel : IActionMenuItemViewModel { }
    public interface IStopCopyingMenuItemViewModel : IActionMenuItemViewModel { }

    /// <summary>An investment action offered in the menu; the icon follows the item's kind.</summary>
    public abstract class MenuItemViewModel : IActionMenuItemViewModel
    {
        /// <summary>
        /// None of the subclasses here pass canExecute, so each of them leaves it null.
        /// </summary>
        protected MenuItemViewModel(string caption, Action execute, Func<bool> canExecute = null)
        {
            Caption = caption;
            Command = new MobileCommand(execute, canExecute);
        }

        /// <summary>
        /// Nothing in an item changes after construction, so handlers are dropped and the event is
        /// never raised.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

        public string Caption { get; }
        /// <summary>A line under the caption (the item's current setting), or none.</summary>
        public virtual string Subtitle => null;
        public IMobileCommand Command { get; }
    }

    public sealed class AddFundsMenuItemViewModel : MenuItemViewModel, IAddFundsMenuItemViewModel
    {
        public AddFundsMenuItemViewModel(Action execute) : base(MobileStrings.AddFunds, execute) { }
    }

    public sealed class RemoveFundsMenuItemViewModel : MenuItemViewModel, IRemoveFundsMenuItemViewModel
    {
        public RemoveFundsMenuItemViewModel(Action execute) : base(MobileStrings.RemoveFunds, execute) { }
    }

    public sealed class RestartCopyingMenuItemViewModel : MenuItemViewModel, IRestartCopyingMenuItemViewModel
    {
        public RestartCopyingMenuItemViewModel(Action execute) : base(MobileStrings.RestartCopying, execute) { }
    }

    public sealed class SetEquityStopLossMenuItemViewModel : MenuItemViewModel, ISetEquityStopLossMenuItemViewModel
    {
        private readonly string _equityStopLoss;

        /// <summary>The subtitle shows the investment's equity stop loss when one is set.</summary>
        public SetEquityStopLossMenuItemViewModel(Action execute, string equityStopLoss = null) : base(MobileStrings.EquityStopLoss, execute)
        {
            // When null, the subtitle stays empty like that of the other items.
            _equityStopLoss = equityStopLoss;
        }

        /// <summary>
        /// Whatever text the creator passed in is shown as is, without formatting here.
        /// </summary>
        public override string Subtitle => _equityStopLoss;
    }

    public sealed class StartCopyingMenuItemViewModel : MenuItemViewModel, IStartCopyingMenuItemViewModel
    {
        public StartCopyingMenuItemViewModel(Action execute) : base(MobileStrings.StartCopying, execute) { }
    }

    public sealed class StopCopyingMenuItemViewModel : MenuItemViewModel, IStopCopyingMenuItemViewModel
    {
        public StopCopyingMenuItemViewModel(Action execute) : base(MobileStrings.Stop_Copying, execute) { }
    }
}
