/*
 * Binds a view's clicks and its Enabled state to a command that a factory wraps to keep the 300
 * millisecond interval. The constructor resolves the factory and attaches the click handler
 * directly. Each bound value replaces the wrapper, unsubscribing and disposing the previous one,
 * and Dispose undoes both.
 */
using System;
using Android.Views;
using Core.Binding.Core;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands.SkipQuickClickCommand;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Executes the command not more often than once per 300 milliseconds
    /// </summary>
    public class SkipQuickClickCommandBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly ISkipQuickClickCommandFactory _skipQuickClickCommandFactory;
        private readonly View _view;
        [CanBeNull] private IMobileCommand _mobileCommand;

        public SkipQuickClickCommandBinding(View view)
            :base(view)
        {
            _skipQuickClickCommandFactory = Resolver.Instance.Resolve<ISkipQuickClickCommandFactory>();
            _view = view;
            // This is a direct event subscription, which is why Dispose has to remove it again.
            _view.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (_mobileCommand != null && _mobileCommand.CanExecute())
            {
                _mobileCommand.Execute();
            }
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // The old wrapper is released even when the new value is null. In that case the view's
            // Enabled keeps its last value, because the update below is not reached.
            TryUnsubscribeAndDisposeMobileCommand();

            if (value == null)
            {
                return;
            }

            // A new wrapper is created for every non-null value, and clicks run the wrapper, not
            // the bound command.
            _mobileCommand = _skipQuickClickCommandFactory.Create(value, 300.Milliseconds());
            _mobileCommand.CanExecuteChanged += OnCanExecuteChanged;
            // Enabled is set here when a command is bound and again whenever CanExecute changes.
            UpdateViewEnabled();
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateViewEnabled();
        }

        private void UpdateViewEnabled()
        {
            if (_mobileCommand != null)
            {
                _view.Enabled = _mobileCommand.CanExecute();
            }
        }

        private void TryUnsubscribeAndDisposeMobileCommand()
        {
            if (_mobileCommand == null)
            {
                return;
            }

            _mobileCommand.CanExecuteChanged -= OnCanExecuteChanged;
            ((IDisposable)_mobileCommand).Dispose();
            _mobileCommand = null;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.Click -= OnClick;
                TryUnsubscribeAndDisposeMobileCommand();
            }

            base.Dispose(isDisposing);
        }
    }
}
