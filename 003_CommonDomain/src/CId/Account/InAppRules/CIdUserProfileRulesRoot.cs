using System.Runtime.Serialization;

namespace Common.Domain.CId.Account.InAppRules
{
    /// <summary>
    /// The in-app rules of a user profile, as sent in json.
    /// </summary>
    [DataContract]
    public class CIdUserProfileRulesRoot
    {
        [DataMember(Name = "rules")]
        public CIdUserProfileRules Rules { get; set; }
    }

    [DataContract]
    public class CIdUserProfileRules
    {
        [DataMember(Name = "ribbonRule")]
        public CIdUserProfileRibbonRule RibbonRule { get; set; }
    }

    /// <summary>
    /// The ribbon shown to the user; shown only when Enabled and Title has text.
    /// </summary>
    [DataContract]
    public class CIdUserProfileRibbonRule
    {
        [DataMember(Name = "enabled")]
        public bool? Enabled { get; set; }
        [DataMember(Name = "title")]
        public string Title { get; set; }
        [DataMember(Name = "action")]
        public CIdUserProfileRibbonRuleAction Action { get; set; }
    }
}
