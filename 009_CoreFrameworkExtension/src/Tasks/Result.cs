namespace Core.Framework.Extension.Tasks
{
	/// <summary>
	/// The outcome of an operation that can fail without an exception; Value holds the default on failure.
	/// </summary>
	public class Result<T>
	{
		public Result(bool isSuccess, T value)
		{
			IsSuccess = isSuccess;
			Value = value;
		}

		public bool IsSuccess { get; }
		public T Value { get; }
	}
}
