using Common.Domain.Equality;

namespace Common.Domain.ProfileManagement
{
	/// <summary>
	/// Tells whether two registration data sets hold the same values.
	/// </summary>
	public interface IRegistrationDataEqualer : IEqualer<RegistrationData>
	{
	}
}
