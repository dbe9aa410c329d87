/*
 * Translates a CIdAuthMethod into the matching CIdLoginMethod with a switch. Regular becomes Email
 * and OAuth becomes Token, while Facebook, Google and Apple keep their names.
 */
using System;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;

namespace Common.Domain.Extensions
{
    public static class CIdAuthMethodExtensions
    {
        public static CIdLoginMethod ToLoginMethod(this CIdAuthMethod authMethod)
        {
            switch (authMethod)
            {
                case CIdAuthMethod.Regular: return CIdLoginMethod.Email;
                case CIdAuthMethod.Facebook: return CIdLoginMethod.Facebook;
                case CIdAuthMethod.Google: return CIdLoginMethod.Google;
                case CIdAuthMethod.Apple: return CIdLoginMethod.Apple;
                case CIdAuthMethod.OAuth: return CIdLoginMethod.Token;
                // Any value outside the five listed members, such as an undefined integer cast to
                // the enum, throws ArgumentOutOfRangeException carrying that value.
                default: throw new ArgumentOutOfRangeException(nameof(authMethod), authMethod, null);
            }
        }
    }
}
