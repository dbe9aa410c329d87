// Stand-in for Mono.Android's Android.Graphics.Drawables.InsetDrawable: a drawable drawn inside another's bounds less an inset.
namespace Android.Graphics.Drawables
{
	public class InsetDrawable : Drawable
	{
		public InsetDrawable(Drawable drawable, int inset) { Drawable = drawable; Inset = inset; }
		public Drawable Drawable { get; }
		public int Inset { get; }
		public InsetDrawable(Drawable drawable, int insetLeft, int insetTop, int insetRight, int insetBottom) : this(drawable, insetLeft) { Insets = (insetLeft, insetTop, insetRight, insetBottom); }
		public (int left, int top, int right, int bottom) Insets { get; }
	}
}
