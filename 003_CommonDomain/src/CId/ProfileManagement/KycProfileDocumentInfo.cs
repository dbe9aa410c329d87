/*
 * Holds the fixed leverage ratio strings offered for a desired account, and a mutable KYC document
 * record. The record can be refreshed in place from another instance, which notifies listeners
 * through its Updated event.
 */
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using System;
using Common.Domain.Instrumentation;
using Common.Domain.ProfileManagement;


namespace Common.Domain.CId.ProfileManagement
{
    [PublicAPI]
    public static class DesiredAccountLeverageValues
    {
        [NotNull]
        public static readonly string Fifty = "1:50";
        
        [NotNull]
        public static readonly string OneHundred = "1:100";

        [NotNull]
        public static readonly string TwoHundred = "1:200";

        [NotNull]
        public static readonly string FourHundred = "1:400";

        [NotNull]
        public static readonly string FiveHundred = "1:500";
        
    }

    [PublicAPI]
    public class KycProfileDocumentInfo : IKycProfileDocumentInfo, IDomainObjectWithId
    {
        public event Action Updated;

        public long Id { get; set; }

        public string Name { get; set; }

        public bool IsValid { get; set; }

        public DocumentType Type { get; set; }

        public DateTime UtcUploadDateTime { get; set; }

        /// <summary>
        /// Copies Name, IsValid and Type but keeps this instance's Id and UtcUploadDateTime. It
        /// then raises Updated once, after all three are set.
        /// </summary>
        public void UpdateFrom([NotNull]KycProfileDocumentInfo other)
        {
            Name = other.Name;
            IsValid = other.IsValid;
            Type = other.Type;
            Updated.Raise();
        }
    }
}
