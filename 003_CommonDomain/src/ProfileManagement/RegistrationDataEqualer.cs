/*
 * Compares two RegistrationData objects field by field, and is registered with the container under
 * both of its interfaces.
 */
using Core.Container.Attributes;
using System;
using Common.Domain.Equality;

namespace Common.Domain.ProfileManagement
{
	[Export(typeof(IRegistrationDataEqualer), typeof(IEqualer<RegistrationData>))]
	public class RegistrationDataEqualer : IRegistrationDataEqualer
	{
		public bool AreEqual(RegistrationData x, RegistrationData y)
		{
			// This also makes two nulls equal, and a single null then fails the null checks below.
			if (ReferenceEquals(x, y))
			{
				return true;
			}
			// string.Equals is ordinal and case-sensitive, and the static Equals treats two null
			// DateOfBirth values as equal.
			return
				   x != null
				&& y != null
				&& (
					string.Equals(x.FirstName, y.FirstName)
					&& string.Equals(x.Surname, y.Surname)
					&& string.Equals(x.StreetAddress, y.StreetAddress)
					&& string.Equals(x.City, y.City)
					&& string.Equals(x.Phone, y.Phone)
					&& string.Equals(x.PostalCode, y.PostalCode)
					&& string.Equals(x.Country, y.Country)
					&& x.AreAllConditionsAccepted == y.AreAllConditionsAccepted
					&& string.Equals(x.Email, y.Email)
					&& Equals(x.DateOfBirth, y.DateOfBirth)
					);
		}
	}
}
