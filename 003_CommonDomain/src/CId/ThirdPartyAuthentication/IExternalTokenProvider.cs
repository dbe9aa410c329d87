/*
 * Asynchronously requests an external token without any input, returning a
 * RequestExternalTokenResult.
 */
using System.Threading.Tasks;

namespace Common.Domain.CId.ThirdPartyAuthentication
{
    public interface IExternalTokenProvider
    {
        Task<RequestExternalTokenResult> RequestToken();
    }
}
