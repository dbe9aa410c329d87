/*
 * Server result carrying either a partner or an error; in the error case Partner stays null.
 */
namespace Common.Domain.Partner
{
	using Common.Domain.Connection;
	using Common.Domain.Connection.Promises;

	public class PartnerResponse : ServerResult
	{
		public PartnerResponse(IPartner partner)
		{
			Partner = partner;
		}

		public PartnerResponse(Error error)
			: base(error)
		{
		}

		public IPartner Partner { get; }
	}
}
