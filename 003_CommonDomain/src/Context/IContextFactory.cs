/*
 * Creates an IContext<T> that starts out holding the given value.
 */
namespace Common.Domain.Context {
  public interface IContextFactory {
    IContext<T> Create<T>(T value);
  }
}
