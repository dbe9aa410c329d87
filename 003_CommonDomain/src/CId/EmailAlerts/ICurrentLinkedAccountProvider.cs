using System;
using Common.Domain.CId.Account;
using Common.Domain.ValueSources;

namespace Common.Domain.CId.EmailAlerts
{
	/// <summary>The linked account of the current trader account; null while there is none.</summary>
	public interface ICurrentLinkedAccountProvider : IDisposable
	{
		IValueSource<ICIdTraderAccount> CurrentLinkedAccount { get; }
	}
}
