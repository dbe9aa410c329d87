/*
 * Fixed English texts for the blotter, the partner program and chat attachments, returned as
 * static properties of the same partial class as the other string files.
 */
namespace Mobile.LocalizedStrings
{
    /// <summary>Strings of the blotter, partner program and chat screens.</summary>
    public static partial class MobileStrings
    {
        /// <summary>
        /// The three attachment choices: an image from the gallery, a camera photo and a file.
        /// </summary>
        public static string AddImageGallery => "Add image from gallery";
        public static string AddPhotoCamera => "Take a photo";
        public static string AttachFile => "Attach file";
        public static string BlotterAppView_NoEventsFound => "No events found";
        /// <summary>
        /// The trailing ellipsis is a single character, not three dots, so it counts as one
        /// character in the text.
        /// </summary>
        public static string LoadingMoreEvents => "Loading more events…";
        public static string NewEvents => "New events";
        public static string ParentTransactionsTabView_Note => "Commissions are paid to your account daily.";
        public static string PartnerHistoryHeaderRecyclerViewHolder_AssetHeader => "Asset";
        public static string PartnerHistoryHeaderRecyclerViewHolder_RewardHeader => "Reward";
        public static string ReferTab_Header => "Share your referral link";
        public static string ReferralProgram_Rank => "Rank";
        public static string Request => "Request";
        public static string ShareLinkViewModel_ForMoreInformationCheckWebVersion => "For more information, check the web or desktop version.";
        public static string SimpleShare_ReferralLinkDescription => "Your referral link";
    }
}
