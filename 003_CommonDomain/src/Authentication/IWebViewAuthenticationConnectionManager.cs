using System;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;

namespace Common.Domain.Authentication
{
	/// <summary>
	/// Определяет контракт менеджера подключений,
	/// управляющего жизненным циклом и поведением подключения,
	/// используемого для входа пользователя в приложение 
	/// с использованием веб-интерфейса.
	/// </summary>
	public interface IWebViewAuthenticationConnectionManager : IReadyStatusProvider, IDisposable
	{
		/// <summary>
		/// Устанавливается при успешном подключении и получении SessionId.
		/// Вызывается только при ручном подключении (без попытки подключения с помощью токена).
		/// </summary>
		event Action<string> ConnectedAndReceivedSessionId;

		/// <summary>
		/// Устанавливается при успешном входе с помощью токена.
		/// </summary>
		event Action<CIdTokenAuthenticationResult> LoginWithTokenCompleted;
	}
}
