using System;
using Common.Domain.CId.Account;

namespace Common.Domain.User
{
	/// <summary>The trader account the connection is signed in to; null while there is none.</summary>
	public interface ICurrentTraderAccountProvider
	{
		ICIdTraderAccount CurrentTraderAccount { get; }

		event Action CurrentTraderAccountChanged;
	}
}
