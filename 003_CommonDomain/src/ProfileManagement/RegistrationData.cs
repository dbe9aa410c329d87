using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement
{
  [DataContract]
  public class RegistrationData
  {
    [DataMember(Name = "FirstName")]
    public string FirstName { get; set; }
    [DataMember(Name = "Surname")]
    public string Surname { get; set; }
    /// <summary>
    /// Not a DataMember itself; it travels as a string through DateOfBirthJson, under the
    /// DateOfBirth name.
    /// </summary>
    public DateTime? DateOfBirth { get; set; }
    
    [DataMember(Name = nameof(DateOfBirth))]
    public string DateOfBirthJson
    {
      // The "R" format is RFC1123, for example "Mon, 15 Jan 1990 00:00:00 GMT".
      get { return DateOfBirth?.ToString("R"); }
      set
      {
        // An unparseable or null string leaves DateOfBirth unchanged rather than clearing it.
        // TryParse uses the current culture, and a "GMT" suffix is kept as UTC so the date does not shift.
        if (DateTime.TryParse(value, null, DateTimeStyles.AdjustToUniversal, out DateTime dob))
        {
          DateOfBirth = dob;
        }
      }
    }
    [DataMember(Name = "StreetAddress")]
    public string StreetAddress { get; set; }
    [DataMember(Name = "City")]
    public string City { get; set; }
    [DataMember(Name = "Phone", IsRequired = false)]
    public string Phone { get; set; }
    [DataMember(Name = "PostalCode")]
    public string PostalCode { get; set; }
    [DataMember(Name = "Country")]
    public string Country { get; set; }
    [DataMember(Name = "AreAllConditionsAccepted")]
    public bool AreAllConditionsAccepted { get; set; }
    [DataMember(Name = "Email")]
    public string Email { get; set; }
  }
}
