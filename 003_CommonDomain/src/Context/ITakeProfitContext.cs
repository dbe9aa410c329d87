/*
 * A protection context whose CreateProtection returns a nullable take profit, so callers must
 * handle the case where no protection is produced.
 */
using Common.Domain.Protection;

namespace Common.Domain.Context {
  public interface ITakeProfitContext : IProtectionContext {
    TakeProfitProtection? CreateProtection();
  }
}
