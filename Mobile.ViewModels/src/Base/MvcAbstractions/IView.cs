namespace Mobile.ViewModels.Base.MvcAbstractions
{
    /// <summary>A platform view, as the platform-neutral code passes it around (e.g. to the gesture recognizer factories).</summary>
    public interface IView
    {
    }

    /// <summary>A view whose size in pixels the chart code reads.</summary>
    public interface IViewWithSize
    {
        int Width { get; }

        int Height { get; }

        event System.Action SizeChanged;
    }
}
