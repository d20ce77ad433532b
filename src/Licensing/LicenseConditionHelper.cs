/*
 * Converts LicenseCondition values to and from strings and integers, mapping text or numbers it
 * cannot match to Unparsable instead of throwing.
 */
using System;
using EltaTo.FENVOZO.Licensing;
using Alvotor.Utilities.Extensions;

namespace EltaTo.FENVOZO.Licensing
{
	public static class LicenseConditionHelper
	{
		// ======================================================================
		// License Condition Helpers
		// ======================================================================
		#region License Condition Helpers
		public static LicenseCondition Parse(string condition)
		{
			// Parsing is handed to EnumExtensions.TryParse with Unparsable as the fallback value
			// and true as its flag argument.
			return EnumExtensions.TryParse(condition, LicenseCondition.Unparsable, true);
		}
		public static LicenseCondition Parse(int condition)
		{
			// Enum.IsDefined rejects integers that have no named member, so an unknown code
			// becomes Unparsable rather than an out-of-range cast.
			if (Enum.IsDefined(typeof(LicenseCondition), condition))
			{ return (LicenseCondition)condition; }
			return LicenseCondition.Unparsable;
		}
		public static int ToInteger(LicenseCondition condition)
		{ return (int)condition; }
		/// <summary>
		/// Enum.GetName returns null for a value that has no named member.
		/// </summary>
		public static string ToString(LicenseCondition condition)
		{ return Enum.GetName(typeof(LicenseCondition), condition); }
		public static string ToPrettyString(LicenseCondition condition)
		{
			// Gives display text for a condition, and any value not listed falls to "Unknown".
			switch (condition)
			{
				case LicenseCondition.Unparsable: return "Unparsable";
				case LicenseCondition.OK: return "OK";
				case LicenseCondition.Disabled: return "Disabled";
				case LicenseCondition.ExpiredByServer: return "Expired (by Server)";
				case LicenseCondition.ExpiredByAgent: return "Expired (by Agent)";
				case LicenseCondition.IncorrectHardware: return "Incorrect Hardware";
				default: return "Unknown";
			}
		}
		#endregion
	}
}
