/*
 * Immutable base result for promises that holds only a success flag. It offers shared Success and
 * Failure instances and a ToString for logging.
 */
using Common.Domain.TestInstrumentation;

namespace Common.Domain.Promises
{
  public class PromiseResult : MemoryTrackingObject, IPromiseResult
  {
    public static readonly PromiseResult Success = new PromiseResult(true);
    public static readonly PromiseResult Failure = new PromiseResult(false);

    public PromiseResult(bool succeed)
    {
      Succeed = succeed;
    }

    public bool Succeed { get; }

    public override string ToString()
    {
      return $"Succeed: {Succeed}";
    }
  }
}
