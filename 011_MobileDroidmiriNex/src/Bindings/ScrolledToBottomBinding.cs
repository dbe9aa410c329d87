/*
 * Runs a bound command each time the recycler view reports that it scrolled to the bottom, as long
 * as a command is bound and CanExecute returns true at that moment. Rebinding only replaces the
 * stored command.
 */
using Core.Binding.Core;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ScrolledToBottomBinding : MvxAndroidTargetBinding<DecoratedRecyclerView, IMobileCommand>
    {
        private readonly DecoratedRecyclerView _view;
        private IMobileCommand _command;

        public ScrolledToBottomBinding(DecoratedRecyclerView view)
            : base(view)
        {
            _view = view.NotNull();
            _view.ScrolledToBottom += OnScrolledToBottom;
        }

        private void OnScrolledToBottom()
        {
            if (_command == null)
            {
                return;
            }

            // CanExecute is checked on each event, so bottom events that arrive while the command
            // is not executable are ignored, not queued.
            if (_command.CanExecute())
            {
                _command.Execute();
            }
        }

        protected override void SetValueImpl(DecoratedRecyclerView target, IMobileCommand value)
        {
            _command = value;
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.ScrolledToBottom -= OnScrolledToBottom;
            }

            base.Dispose(isDisposing);
        }
    }
}
