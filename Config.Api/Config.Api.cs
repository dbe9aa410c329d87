namespace Config.Api
{
    /// <summary>The credentials that a sign-in uses (see Common.Domain.Connection.IAuthProvider).</summary>
    public interface ICredentials
    {
    }
}

namespace Config.Api.Settings
{
    /// <summary>The connection settings of the broker that a sign-in goes to.</summary>
    public interface IBrokerSettings
    {
    }
}
