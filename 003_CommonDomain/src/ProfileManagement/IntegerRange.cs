using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement
{
  /// <summary>
  /// A questionnaire answer given as a range of whole numbers; an open end is null.
  /// </summary>
  [DataContract]
  public class IntegerRange
  {
    [DataMember(Name = "From")] public int? From { get; set; }
    [DataMember(Name = "To")] public int? To { get; set; }
  }
}
