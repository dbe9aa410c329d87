/*
 * Runs a command when a view is clicked, checking CanExecute first so a command that cannot
 * execute does nothing. It subscribes to Click in the constructor and unsubscribes in Dispose.
 */
using System;
using Android.Views;
using Core.Binding.Core;
using Common.Domain.TestInstrumentation;

namespace Mobile.Droid.miriNex.Views.Extensions
{
    public class ViewClickListener : MemoryTrackingObject, IDisposable
    {
        private readonly IMobileCommand _command;
        private readonly View _view;

        public ViewClickListener(
            View view,
            IMobileCommand command)
        {
            _view = view;
            _command = command;
            _view.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs eventArgs)
        {
            if (!_command.CanExecute())
            {
                return;
            }

            _command.Execute();
        }

        /// <summary>
        /// Until this is called, the view's Click event keeps invoking OnClick.
        /// </summary>
        public void Dispose()
        {
            _view.Click -= OnClick;
        }
    }
}
