using Core.Binding.Core;

namespace Mobile.ViewModels.Controls.ActionButton
{
    /// <summary>What a page shows on the floating action button: its type (icon), caption and command.</summary>
    public sealed class ActionButtonDescription
    {
        public ActionButtonDescription(ActionButtonType buttonType, string caption, IMobileCommand command)
        {
            ButtonType = buttonType;
            Caption = caption;
            Command = command;
        }

        public ActionButtonType ButtonType { get; }

        public string Caption { get; }

        public IMobileCommand Command { get; }
    }
}
