/*
 * Enables or disables a view to match whether a bound command can execute. Each new command
 * replaces the previous one: the old CanExecuteChanged subscription is dropped, the new one is
 * added, and Enabled is recomputed at once and again on every CanExecuteChanged. A null command
 * disables the view.
 */
using System;
using Android.Views;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.TestTools.Performance;

namespace Mobile.Droid.miriNex.Bindings
{
    public class EnabilityFromCommandExecutabilityBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(EnabilityFromCommandExecutabilityBinding));

        private readonly View _view;
        private IMobileCommand _command;

        public EnabilityFromCommandExecutabilityBinding(View view)
            : base(view)
        {
            _view = view;
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // Unsubscribing before _command is overwritten stops a replaced command from still
            // toggling this view.
            TryToUnsubscribeFromCommand();

            _command = value;
            if (_command != null)
            {
                _command.CanExecuteChanged += OnCanExecuteChanged;
            }

            UpdateEnability();
        }

        private void TryToUnsubscribeFromCommand()
        {
            if (_command == null)
            {
                return;
            }

            _command.CanExecuteChanged -= OnCanExecuteChanged;
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateEnability();
        }

        private void UpdateEnability()
        {
            var isEnable = GetDesiredEnability();
            // Enabled is written, and the test-tools log line emitted, only when the value
            // actually changes, so repeated notifications with the same result stay silent.
            if (_view.Enabled != isEnable)
            {
                _view.Enabled = isEnable;

                if (DroidBuildConfiguration.Instance.ShowTestTools)
                {
                    _logger.Info($"{PerformanceLogMark.ButtonEnabilityChanged}; enabled:{_view.Enabled}");
                }
            }
        }

        private bool GetDesiredEnability()
        {
            // A missing command counts as not executable, so the view is disabled.
            return _command != null && _command.CanExecute();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                TryToUnsubscribeFromCommand();
            }

            base.Dispose(isDisposing);
        }
    }
}
