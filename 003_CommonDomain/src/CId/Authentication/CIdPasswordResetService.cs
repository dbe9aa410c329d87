using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Connection.ConnectionTasks;
using Common.Domain.Parameters;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.Authentication
{
    /// <summary>Asks the hub to send a password reset link to the email, for the current broker.</summary>
    [Export(typeof(ICIdPasswordResetService))]
    public sealed class CIdPasswordResetService : ICIdPasswordResetService
    {
        private readonly ICIdCommunicator _communicator;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;

        public CIdPasswordResetService(ICIdCommunicator communicator, IBrokerConfigurationRepository brokerConfigurationRepository)
        {
            _communicator = communicator;
            _brokerConfigurationRepository = brokerConfigurationRepository;
        }

        public async Task<CIdAuthenticationResult> ResetPassword(string email)
        {
            var request = new ProtoCIDResetCtidPasswordReq
            {
                BrokerName = _brokerConfigurationRepository.CurrentBrokerConfiguration?.Name,
                Email = email?.Trim()
            };
            var result = await _communicator.SendRequestAsTask<ProtoCIDResetCtidPasswordRes>(request, PublicCancellationToken.None);
            return new CIdAuthenticationResult(result.Succeed, result.Error);
        }
    }
}
