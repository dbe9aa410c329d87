namespace Common.Domain.Application.Configuration.Elronex
{
	/// <summary>
	/// Profile page settings of an Elronex broker; nothing reads its contents yet.
	/// </summary>
	public class ProfileInfo
	{
	}
}
