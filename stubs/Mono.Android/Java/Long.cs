// Stand-in for Mono.Android's Java.Lang.Long: a boxed long.
namespace Java.Lang
{
	public sealed class Long : Object
	{
		public Long(long value) { Value = value; }
		public long Value { get; }
		public long LongValue() => Value;
		public override string ToString() => Value.ToString();
	}
}
