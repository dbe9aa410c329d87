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
        Failed
    }
}
