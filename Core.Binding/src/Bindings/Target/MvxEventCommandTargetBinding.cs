using System;
using System.Reflection;
using Core.Binding.Core;

namespace Core.Binding.Bindings.Target
{
    /// <summary>
    /// Binds a view's event (an EventHandler) to a command: each time the event is raised the bound command runs
    /// when it can.
    /// </summary>
    public class MvxEventCommandTargetBinding : MvxTargetBinding
    {
        private readonly EventInfo _eventInfo;
        private readonly EventHandler _handler;
        private IMobileCommand _command;

        public MvxEventCommandTargetBinding(object target, EventInfo eventInfo) : base(target)
        {
            _eventInfo = eventInfo;
            _handler = (sender, args) =>
            {
                if (_command?.CanExecute() == true)
                    _command.Execute();
            };
            eventInfo.AddEventHandler(target, _handler);
        }

        public override Type TargetType => typeof(IMobileCommand);

        public override BindingMode DefaultMode => BindingMode.OneWay;

        public override void SetValue(object value) => _command = value as IMobileCommand;

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && Target is object target)
                _eventInfo.RemoveEventHandler(target, _handler);
            base.Dispose(isDisposing);
        }
    }
}
