/*
 * Drawing anchor with an optional price and an optional time, both settable.
 */
using System;

namespace Common.Domain.Drawings
{
	public interface IPoint
	{
		double? Price { get; set; }
		DateTime? DateTime { get; set; }
	}
}
