namespace Common.Domain.CId.Configurations;

/// <summary>
/// Why a url for an action could not be got; no caller tells the causes apart yet.
/// </summary>
public enum GetUrlActionError
{
    Unknown,
}
