// Stand-in for Mono.Android's Android.Graphics.BitmapFactory: decodes the 32-bit BMP images that the
// stand-in Bitmap.Compress writes (the host has no other image codecs); other bytes give null, as an
// undecodable image does on Android.
using System;

namespace Android.Graphics
{
	public static class BitmapFactory
	{
		public class Options : Java.Lang.Object
		{
			public bool InJustDecodeBounds { get; set; }
			public int OutWidth { get; set; }
			public int OutHeight { get; set; }
			/// <summary>Lets the system drop the pixels under memory pressure (ignored from Android 5, as here).</summary>
			public bool InPurgeable { get; set; }
		}

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts = null)
		{
			if (data == null || length < 54 || offset < 0 || offset + length > data.Length || data[offset] != 'B' || data[offset + 1] != 'M') return null;
			int width = BitConverter.ToInt32(data, offset + 18), height = BitConverter.ToInt32(data, offset + 22);
			int bits = BitConverter.ToInt16(data, offset + 28), pixelsAt = BitConverter.ToInt32(data, offset + 10);
			int rows = Math.Abs(height);
			if (bits != 32 || width <= 0 || rows == 0 || pixelsAt + (long)width * rows * 4 > length) return null;
			if (opts != null) { opts.OutWidth = width; opts.OutHeight = rows; if (opts.InJustDecodeBounds) return null; }
			var bitmap = Bitmap.CreateBitmap(width, rows, Bitmap.Config.Argb8888);
			for (int y = 0; y < rows; y++)
				for (int x = 0; x < width; x++)
					bitmap.SetPixel(x, height < 0 ? y : rows - 1 - y, BitConverter.ToInt32(data, offset + pixelsAt + (y * width + x) * 4));
			return bitmap;
		}

		public static System.Threading.Tasks.Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options opts = null) =>
			System.Threading.Tasks.Task.Run(() => DecodeByteArray(data, offset, length, opts));
	}
}
