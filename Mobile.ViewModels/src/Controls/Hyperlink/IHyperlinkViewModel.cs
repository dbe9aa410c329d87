using Core.Binding.Core;

namespace Mobile.ViewModels.Controls.Hyperlink
{
    /// <summary>A link in a text: its words and what a tap on them does.</summary>
    public interface IHyperlinkViewModel
    {
        string Title { get; }

        IMobileCommand Command { get; }
    }
}
