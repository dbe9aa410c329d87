using Android.Widget;

namespace Mobile.Droid.miriNex.Bindings
{
    public sealed partial class TextInputEditTextActionBinding
    {
        /// <summary>
        /// A keyboard action (Done, Go, Next...) runs the bound command when it can run, and is then
        /// handled; otherwise the keyboard keeps its default behaviour.
        /// </summary>
        private void OnEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            var command = _command;
            if (command == null || !command.CanExecute())
            {
                e.Handled = false;
                return;
            }

            command.Execute();
            e.Handled = true;
        }
    }
}
