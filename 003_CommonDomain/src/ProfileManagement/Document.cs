/*
 * Serializable data contract that carries one file as compressed Base64 text, together with its
 * original file name and a DocumentType.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement
{
  [DataContract(Name = "Document")]
  public class Document
  {
    [DataMember(Name = "CompressedBase64Content")]
    public string CompressedBase64Content { get; set; }
    [DataMember(Name = "OriginalFileName")]
    public string OriginalFileName { get; set; }
    [DataMember(Name = "Type")]
    public DocumentType Type { get; set; }
  }
}
