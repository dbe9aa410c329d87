namespace Mobile.Views.Canvas
{
    /// <summary>Whether a paint fills shapes, strokes their outline, or both.</summary>
    public enum FillType
    {
        Fill,
        Stroke,
        FillAndStroke
    }

    /// <summary>The end of a stroked line.</summary>
    public enum Cap
    {
        Butt,
        Round
    }

    /// <summary>The corner where two stroked segments meet.</summary>
    public enum LineJoin
    {
        Miter,
        Bevel,
        Round
    }

    /// <summary>How a color filter blends its color with what the paint draws.</summary>
    public enum PorterDuffMode
    {
        Clear,
        Src,
        Dst,
        SrcOver,
        DstOver,
        SrcIn,
        DstIn,
        SrcAtop,
        Multiply,
        Darken
    }
}
