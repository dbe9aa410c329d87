namespace Common.Domain.Chat.Attachments
{
    /// <summary>
    /// Combined attachment state shown to the user.
    /// </summary>
    public enum AttachmentStatus
    {
        Uploading,
        ReadyToDownload,

        Downloading,
        Exists,
        Failed,

        /// <summary>The file of a message not sent yet.</summary>
        NotAttached,
        /// <summary>On the server, ready to download.</summary>
        Working,
        /// <summary>Kept on the phone, ready to open.</summary>
        Downloaded
    }
}
