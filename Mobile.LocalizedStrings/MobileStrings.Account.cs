/*
 * Supplies the account screens' texts as static get-only properties that return fixed English
 * literals, so every read gives the same text whatever the current culture. The class is partial,
 * so these members join the other MobileStrings parts in one type, and each property name must be
 * unique across all of them.
 */
namespace Mobile.LocalizedStrings
{
    /// <summary>Strings of the account activation (KYC), settings and account screens.</summary>
    public static partial class MobileStrings
    {
        /// <summary>
        /// Title, action and the three section headings of the activation flow.
        /// </summary>
        public static string ActivateAccount_Title => "Activate your account";
        public static string ActivateAccount_Activate => "Activate account";
        public static string ActivateAccount_DetailsSection => "Personal details";
        public static string ActivateAccount_QuestionnaireSection => "Questionnaire";
        public static string ActivateAccount_FinalSection => "Documents and agreement";
        /// <summary>
        /// Validation messages: a missing field, an answer to recheck, and a section holding
        /// errors.
        /// </summary>
        public static string ActivateAccount_FieldIsRequired => "This field is required";
        public static string ActivateAccount_CheckThisAnswer => "Please check this answer";
        public static string ActivateAccount_SectionHasErrors => "Please correct the fields marked in this section";
        /// <summary>
        /// The appropriateness warning and the declaration that answers it.
        /// </summary>
        public static string ActivateAccount_AppropriatenessWarning => "Based on your answers, trading leveraged products may not be appropriate for you.";
        public static string ActivateAccount_AppropriatenessDeclaration => "I understand the risks and want to continue.";
        public static string ActivateAccount_UserAgreement => "I agree to the terms of the client agreement";
        /// <summary>
        /// Each document has a title property and a matching Description property.
        /// </summary>
        public static string ActivateAccount_IdDocument => "Proof of identity";
        public static string ActivateAccount_IdDocumentDescription => "Passport, national ID card or driving licence";
        public static string ActivateAccount_AddressDocument => "Proof of address";
        public static string ActivateAccount_AddressDocumentDescription => "Utility bill or bank statement of the last 3 months";
        public static string ActivateAccount_AdditionalDocument => "Additional document";
        public static string ActivateAccount_AdditionalDocumentDescription => "Any other document your broker asked for";
        /// <summary>
        /// Texts for naming an account and for its visibility and access actions.
        /// </summary>
        public static string SetCustomNameForYourAccount => "Set a custom name for your account";
        public static string AccountName => "Account name";
        public static string YouChoseToHideThisAccountFromYourAccountsList => "You chose to hide this account from your accounts list";
        public static string DeclineAccess => "Decline access";
        public static string RevokeAccess => "Revoke access";
        public static string ShowAccount => "Show account";
        public static string HideAccount => "Hide account";
        /// <summary>
        /// Amount checks: a demo deposit must be above zero, and an amount must not exceed the
        /// funds available.
        /// </summary>
        public static string DemoDeposit_MustBePositive => "Enter an amount greater than zero";
        public static string FundsManagement_AmountExceedsAvailable => "The amount exceeds the funds available";
    }
}
