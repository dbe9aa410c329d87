/*
 * Binds an IMobileCommand to a view so that a click runs the command and the view's Enabled flag
 * follows the command's CanExecute. The click handler is weakly subscribed once in the constructor
 * and kept until Dispose. The CanExecuteChanged subscription is replaced each time a new command
 * arrives through SetValueImpl. The click path and RefreshEnabledState both read the shared
 * _command field, and ConstraintLayout targets also record a resource name that appears in log
 * lines.
 */
using Android.Views;
using Core.Binding.Bindings;
using Core.Binding.Core;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using System;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.WeakSubscription;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ClickAndEnabilityBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        /// <summary>
        /// Kept in a field so every WeakSubscribe call gets the same delegate instance, which lives
        /// as long as the binding does.
        /// </summary>
        private readonly EventHandler<EventArgs> _canExecuteEventHandler;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ClickAndEnabilityBinding");

        private IDisposable _canExecuteSubscription;
        private IDisposable _clickSubscription;

        private IMobileCommand _command;
        private string _viewId;

        public ClickAndEnabilityBinding(View view)
            : base(view)
        {
            InitLogging(view);
            _canExecuteEventHandler = OnCanExecuteChanged;
            _clickSubscription = view.WeakSubscribe("Click", OnClick);
        }

        public override BindingMode DefaultMode => BindingMode.OneWay;

        private void InitLogging(View view) 
        {
            // Only ConstraintLayout targets get a view id; for any other view _viewId stays null
            // and log lines show <NULL>.
            if(view is ConstraintLayout)
            {
                _viewId = InitViewId(view);
            }      
        }

        private static string InitViewId(View view) 
        {            
            // -1 matches Android's View.NO_ID, meaning the view has no id and so no resource name
            // to look up.
            const int viewNotFoundId = -1;
            if(view.Id != viewNotFoundId) 
            {
                return view.Resources?.GetResourceName(view.Id);
            }
            return null;
        }


        private void OnClick(object sender, EventArgs args)
        {
            _logger.Info("OnClick on " + _viewId.ToStringOrNullValue("<NULL>"));
            if(_command == null)
            {
                return;
            }

            // CanExecute is checked again at click time, so a click that arrives while the command
            // cannot run is dropped instead of executed.
            if (!_command.CanExecute())
            {
                return;
            }

            _command.Execute();
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // The old command's subscription is dropped first, so a replaced command can no longer
            // toggle this view.
            _canExecuteSubscription?.Dispose();
            _canExecuteSubscription = null;

            _command = value;
            if (_command != null)
            {
                _canExecuteSubscription = _command.WeakSubscribe(_canExecuteEventHandler);
            }

            RefreshEnabledState();
        }

        private void RefreshEnabledState()
        {
            var view = Target;
            if (view == null)
            {
                return;
            }

            bool value = false;
            if (_command != null)
            {
                value = _command.CanExecute();
            }

            // A failing Enabled write is logged with the view id and swallowed, so the exception
            // does not leave RefreshEnabledState or the CanExecuteChanged callback that called it.
            try
            {
                view.Enabled = value;
            }
            catch(Exception e) 
            {
                _logger.InfoException(e, "Exception was handled. View id is " + _viewId.ToStringOrNullValue("<NULL>"));
                _logger.DevError("Exception in click and enability binding was handled");
            }
            
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            RefreshEnabledState();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _clickSubscription?.Dispose();
                _clickSubscription = null;

                _canExecuteSubscription?.Dispose();
                _canExecuteSubscription = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
