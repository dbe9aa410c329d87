/*
 * Creates a new equity data source, which is disposable.
 */
namespace Common.Domain.Copy.Equity {
  public interface IEquityDataSourceFactory {
    IEquityDataSource Create();
  }
}
