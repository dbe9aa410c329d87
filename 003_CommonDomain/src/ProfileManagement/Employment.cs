/*
 * Employment values for DataContract serialization, numbered from 1. default(Employment) is
 * therefore 0 and matches no member. Each EnumMember string equals its member's name.
 */
using System.Runtime.Serialization;

namespace Common.Domain.ProfileManagement
{
    [DataContract]
    public enum Employment
    {
        [EnumMember(Value = "Employed")]
        Employed = 1,

        [EnumMember(Value = "SelfEmployed")]
        SelfEmployed = 2,

        [EnumMember(Value = "Retired")]
        Retired = 3,

        [EnumMember(Value = "Unemployed")]
        Unemployed = 4
    }
}
