/*
 * Holds a Gsl schedule's id, name and tier list. IsDefault is fixed at construction by comparing
 * the id with DefaultGslScheduleId. UpdateFrom replaces only the name and tiers, taking over the
 * other schedule's list reference.
 */
using System.Collections.Generic;

namespace Common.Domain.Symbols.GuaranteedStopLoss;

public sealed class GslSchedule
{
	public const long DefaultGslScheduleId = 1;
	public long Id { get; }
	public string Name { get; private set; }
	public IList<GslScheduleTier> Tiers { get; private set; }
	public bool IsDefault { get; }

	public GslSchedule(long id, string name, bool isDeleted, IList<GslScheduleTier> tiers)
	{
		Id = id;
		Name = name;
		Tiers = tiers;

		IsDefault = Id == DefaultGslScheduleId;
	}

	public void UpdateFrom(GslSchedule other)
	{
		Name = other.Name;
		Tiers = other.Tiers;
	}
}
