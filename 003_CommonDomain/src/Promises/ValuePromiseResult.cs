/*
 * A PromiseResult that also carries a value, plus a non-generic helper whose factories build
 * success results or failed results that hold default(T).
 */
namespace Common.Domain.Promises
{
  public class ValuePromiseResult<T> : PromiseResult
  {
    public ValuePromiseResult(bool success, T value) : base(success)
    {
      Value = value;
    }

    public T Value { get; }
  }

  public class ValuePromiseResult
  {
    public static ValuePromiseResult<T> Success<T>(T value)
    {
      return new ValuePromiseResult<T>(true, value);
    }

    public static ValuePromiseResult<T> Fail<T>()
    {
      return new ValuePromiseResult<T>(false, default);
    }
  }
}
