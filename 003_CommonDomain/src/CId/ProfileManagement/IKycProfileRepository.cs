/*
 * Owns the Kyc profile, its validity flags and the uploaded document list, and reports ready and
 * loading status; it is disposable. Save and ActivateAccount return promises of a ServerResult.
 * SubmitDocument is Task-based instead, takes the raw file bytes and a cancellation token, and
 * returns the typed upload response.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.ProfileManagement;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.ProfileManagement
{
    public interface IKycProfileRepository : IReadyStatusProvider, ILoadingStatusProvider, IDisposable
    {
        IKycProfile KycProfile { get; }
        IKycProfileValidityInformation KycProfileValidityInformation { get; }
        IRepositoryItems<IKycProfileDocumentInfo> Documents { get; }
        IPromise<ServerResult> Save();
        IPromise<ServerResult> ActivateAccount();
        Task<RequestResult<ProtoCIDCtidKycDocumentUploadUserRes>> SubmitDocument(string name, DocumentType type, byte[] content, IPublicCancellationToken token);
    }
}
