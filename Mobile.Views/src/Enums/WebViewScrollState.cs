namespace Mobile.Views.Enums
{
    /// <summary>Which way a web page can still scroll sideways (the page reports it through a JavaScript bridge).</summary>
    public enum WebViewScrollState
    {
        None,
        Left,
        Right,
        Both,
    }
}
