// Stand-in for Mono.Android's Java.Lang.Math: the static helpers the app calls, done by System.Math.
namespace Java.Lang
{
	public static class Math
	{
		public static int Max(int a, int b) => System.Math.Max(a, b);
		public static long Max(long a, long b) => System.Math.Max(a, b);
		public static float Max(float a, float b) => System.Math.Max(a, b);
		public static double Max(double a, double b) => System.Math.Max(a, b);
		public static int Min(int a, int b) => System.Math.Min(a, b);
		public static float Min(float a, float b) => System.Math.Min(a, b);
		public static double Min(double a, double b) => System.Math.Min(a, b);
		public static int Abs(int a) => System.Math.Abs(a);
		public static float Abs(float a) => System.Math.Abs(a);
		public static double Abs(double a) => System.Math.Abs(a);
	}
}
