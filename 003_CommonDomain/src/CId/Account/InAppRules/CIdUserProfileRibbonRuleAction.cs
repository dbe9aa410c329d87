/*
 * Data contract that carries two target URLs for a profile ribbon rule, one for inside the app and
 * one external, serialized under the keys "urlinApp" and "urlExternal".
 */
using System.Runtime.Serialization;

namespace Common.Domain.CId.Account.InAppRules
{
    [DataContract]
    public class CIdUserProfileRibbonRuleAction
    {
        [DataMember(Name = "urlinApp")]
        public string UrlInApp { get; set; }
        [DataMember(Name = "urlExternal")]
        public string UrlExternal { get; set; }
    }
}
