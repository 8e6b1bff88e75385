/*
 * Combinable day bit flags, with Sunday as the lowest bit.
 */
using System;

namespace SybeVan.ImageManager.Interface
{
	[Flags]
	public enum ThrottleDayOfWeek
	{
		Sunday = 0x1,
		Monday = 0x2,
		Tuesday = 0x4,
		Wednesday = 0x8,
		Thursday = 0x10,
		Friday = 0x20,
		Saturday = 0x40,
		/// <summary>
		/// Monday to Friday add up to 0x3E, and Weekend is Sunday|Saturday, 0x41.
		/// </summary>
		Weekdays = 0x3E,
		Weekend = 0x41,
		AllDays = 0x7F
	}
}
