/*
 * Gives the declared member name of an OEM ID through Enum.GetName, which returns null for a value
 * that no member has.
 */
using System;
using EltaTo.FENVOZO.Licensing;

namespace EltaTo.FENVOZO.Licensing
{
	public static class OMS_OEMIDHelper
	{
		// ======================================================================
		// OEM ID Helpers
		// ======================================================================
		#region OEM ID Helpers
		public static string ToString(OMS_OEMID oemId)
		{ return Enum.GetName(typeof(OMS_OEMID), oemId); }
		#endregion
	}
}
