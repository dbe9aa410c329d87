namespace Common.Domain.Context {
  /// <summary>
  /// Holds the comment text of an order.
  /// </summary>
  public interface ICommentContext : IContext<string> {
  }
}
