/*
 * Binds a view event to a command: the constructor builds a handler delegate of the event's own
 * type from OnEvent and attaches it to the view at once. SetValue stores the command that the
 * handler runs, and Dispose detaches the handler while the view is still alive.
 */
using System;
using System.Reflection;
using Core.Binding.Core;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Binds a view's event (EventHandler or EventHandler&lt;T&gt;) to a command: raising the event runs the command when it can run.
    /// </summary>
    public class MvxEventNameTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _eventInfo;
        private readonly Delegate _handler;
        private IMobileCommand _command;

        public MvxEventNameTargetBinding(object target, EventInfo eventInfo) : base(target)
        {
            _eventInfo = eventInfo;
            // OnEvent takes (object, object), which fits handler types whose arguments are
            // reference types; any other signature makes CreateDelegate throw here.
            _handler = Delegate.CreateDelegate(eventInfo.EventHandlerType, this,
                typeof(MvxEventNameTargetBinding).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance));
            _eventInfo.AddEventHandler(target, _handler);
        }

        public override Type TargetType => typeof(IMobileCommand);

        public override BindingMode DefaultMode => BindingMode.OneWay;

        /// <summary>
        /// A value that is not a command clears it, so the event then does nothing.
        /// </summary>
        public override void SetValue(object value) => _command = value as IMobileCommand;

        private void OnEvent(object sender, object args)
        {
            // CanExecute is checked on every raise, so a command that cannot run is skipped
            // without error.
            if (_command?.CanExecute() == true)
                _command.Execute();
        }

        protected override void Dispose(bool isDisposing)
        {
            // Once the view has been collected there is nothing to detach.
            if (isDisposing && Target is { } target)
                _eventInfo.RemoveEventHandler(target, _handler);
            base.Dispose(isDisposing);
        }
    }
}
