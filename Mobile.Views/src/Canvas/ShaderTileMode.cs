namespace Mobile.Views.Canvas
{
    /// <summary>How a gradient shader fills outside its bounds.</summary>
    public enum ShaderTileMode
    {
        Clamp,
        Repeat,
        Mirror
    }
}
