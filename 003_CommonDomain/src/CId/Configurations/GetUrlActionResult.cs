/*
 * Result of a URL request. Succeed tells which constructor was used: on success Url is set and
 * Error is null, and on failure Error is set and Url is null.
 */
namespace Common.Domain.CId.Configurations;

public sealed class GetUrlActionResult
{
    public GetUrlActionResult(string url)
    {
        Url = url;
        Succeed = true;
    }

    public GetUrlActionResult(GetUrlActionError error)
    {
        Error = error;
        Succeed = false;
    }

    public GetUrlActionError? Error { get; }
    public string Url { get; }
    public bool Succeed { get; }
}
