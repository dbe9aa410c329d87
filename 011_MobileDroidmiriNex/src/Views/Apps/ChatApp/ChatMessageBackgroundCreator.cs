/*
 * Builds the filled speech-bubble drawable for a chat message container. It traces the container's
 * rectangle with a small triangular tail cut at the top-left, and mirrors it horizontally for
 * trader messages. The shape is filled with the theme's colorPrimary. Both message views call it
 * on every layout change, so the sizes come from the container's current Width and Height.
 */
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.Runtime;
using Android.Views;
using Common.Domain.Chat;
using Mobile.Droid.miriNex.Views.Extensions;

namespace Mobile.Droid.miriNex.Views.Apps.ChatApp;

public static class ChatMessageBackgroundCreator
{
	public static Drawable? CreateContainerBackground(View chatMessageContainerView, ChatMessageSender messageSender)
	{
		// Before the first layout pass, Width and Height are zero, which gives an empty shape.
		var containerWidth = (int)chatMessageContainerView.Width;
		var containerHeight = (int)chatMessageContainerView.Height;

		var bubbleTriangleSizePx = CalculateBubbleTriangleSizePx(chatMessageContainerView);
		
		var chatMessageBackgroundPath = CreateBubbleBackgroundPath(containerWidth, containerHeight, bubbleTriangleSizePx);

		if(messageSender == ChatMessageSender.Trader)
			MirrorBackgroundPath(chatMessageBackgroundPath, containerWidth);

		return CreateDrawableFromPath(chatMessageBackgroundPath, containerWidth,containerHeight,chatMessageContainerView);
	}

	private static float CalculateBubbleTriangleSizePx(View containerView)
	{
		var density = containerView.Resources.DisplayMetrics.Density;
		// The tail size is the rounded-corner dimension minus 8 dp in pixels. For example, a
		// dimension of 40 px at density 2 gives 40 − 16 = 24 px.
		var res = (containerView.Resources.GetDimension(Resource.Dimension.newChatMessageRoundedCors)) - (8 * density);;
		return res;
	}
	
	private static ShapeDrawable CreateDrawableFromPath(Path path, int containerWidth, int containerHeight, View view)
	{
		// The PathShape's standard size equals the container size, so the path maps 1:1 when the
		// drawable bounds match the container.
		var shape = new ShapeDrawable(new PathShape(path, containerWidth, containerHeight));
		shape.Paint.SetStyle(Paint.Style.Fill);
		shape.Paint.Color = view.GetMaterialColor(Resource.Attribute.colorPrimary);
		return shape;
	}

	private static void MirrorBackgroundPath(Path path, int pathWidth)
	{
		var transformationMatrix = new Matrix();
		// Scaling by −1 around pivot x = width/2 maps each x to width − x. With width 200, the
		// tail's vertices at x = 0 and x = 24 move to 200 and 176, putting the tail at the
		// top-right.
		transformationMatrix.SetScale(-1, 1, 0.5f*pathWidth, 0);
		path.Transform(transformationMatrix);
	}

	/// <summary>
	/// With width W, height H and tail size t, the path runs (0,0) → (W,0) → (W,H) → (t,H) → (t,t)
	/// → (0,0). This gives a square-cornered body from x = t to W, plus a tail triangle at (0,0),
	/// (t,0), (t,t).
	/// </summary>
	private static Path CreateBubbleBackgroundPath(int containerWidth, int containerHeight, float bubbleTriangleSizePx)
	{
		var backgroundPath = new Path();
		backgroundPath.MoveTo(0,0); 
		backgroundPath.LineTo(containerWidth, 0);
		backgroundPath.LineTo(containerWidth, containerHeight);
		backgroundPath.LineTo(bubbleTriangleSizePx, containerHeight);
		backgroundPath.LineTo(bubbleTriangleSizePx, bubbleTriangleSizePx);
		backgroundPath.LineTo(0, 0); // close triangle
		return backgroundPath;
	}
}
