/*
 * Drives a view's clicks and enabled state from a bound command, wrapped by a skip-quick-click
 * command factory with a 300 ms window. Binding a value first unsubscribes and disposes the
 * previous wrapper, then creates a new wrapper, subscribes to its CanExecuteChanged and syncs
 * Enabled. A click executes the wrapper only when it can execute, and Enabled follows the
 * wrapper's CanExecute, not the original command's.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.Views;
using Core.Binding.Core;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.ViewModels.Commands.SkipQuickClickCommand;

namespace Mobile.Droid.miriNex.Bindings
{
    public class SkipQuickClickCommandAndEnabilityBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly View _view;
        private readonly ISkipQuickClickCommandFactory _skipQuickClickCommandFactory;
        [CanBeNull]
        private IMobileCommand _mobileCommand;

        public SkipQuickClickCommandAndEnabilityBinding(View view) : base(view)
        {
            _skipQuickClickCommandFactory = Resolver.Instance.Resolve<ISkipQuickClickCommandFactory>();
            _view = view;
            _view.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (_mobileCommand != null && _mobileCommand.CanExecute())
            {
                _mobileCommand.Execute();
            }
        }

        [SuppressMessage("ReSharper", "RedundantAssignment", Justification = "To be sure.")]
        protected override void SetValueImpl(View target, [CanBeNull] IMobileCommand value)
        {
            TryUnsubscribeAndDisposeMobileCommand();

            // After a null value no wrapper exists, so clicks do nothing and Enabled keeps its
            // last value.
            if (value == null)
            {
                return;
            }

            _mobileCommand = _skipQuickClickCommandFactory.Create(value, 300.Milliseconds());
            _mobileCommand.CanExecuteChanged += OnCanExecuteChanged;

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
            // Clearing the field stops a later call from disposing the same wrapper a second time.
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
