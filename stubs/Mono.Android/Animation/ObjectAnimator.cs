// Stand-in for Mono.Android's Android.Animation.ValueAnimator/ObjectAnimator: the host does not animate, so a
// started animator sets its target's property to the last value at once.
using System.Linq;

namespace Android.Animation
{
	public class ValueAnimator : Animator
	{
		public long Duration { get; private set; } = 300;
		public ValueAnimator SetDuration(long duration) { Duration = duration; return this; }
	}

	public sealed class ObjectAnimator : ValueAnimator
	{
		readonly Java.Lang.Object target; readonly string propertyName; readonly int[] values;
		ObjectAnimator(Java.Lang.Object target, string propertyName, int[] values) { this.target = target; this.propertyName = propertyName; this.values = values; }

		public static ObjectAnimator OfInt(Java.Lang.Object target, string propertyName, params int[] values) => new(target, propertyName, values);

		public new ObjectAnimator SetDuration(long duration) { base.SetDuration(duration); return this; }

		public override void Start()
		{
			var property = target?.GetType().GetProperty(propertyName);
			if (property != null && property.CanWrite && values.Length > 0)
				property.SetValue(target, values.Last());
			base.Start();
		}
	}
}
