/*
 * Describes one uploaded Kyc document by name, type, validity flag and UTC upload time, plus the
 * id inherited from IDomainObjectWithId.
 */
using Common.Domain.Instrumentation;
using Common.Domain.ProfileManagement;
using System;

namespace Common.Domain.CId.ProfileManagement
{
    public interface IKycProfileDocumentInfo : IDomainObjectWithId
    {
        string Name { get; }
        bool IsValid { get; }
        DocumentType Type { get; }
        DateTime UtcUploadDateTime { get; }
    }
}
