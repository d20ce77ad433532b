/*
 * Maps OMSModel values to and from text and integers, and derives each model's player count,
 * component flags and storage limit. OMSLicenseV2 uses ToString when it builds its XML and hash,
 * and its AssignFeaturesFromModel calls the Has methods and StorageLimitGB to fill a license's
 * feature dictionary. For Unknown, each derivation method gives false or zero. The PlayFi server,
 * AES67 and CD ripper methods also give false for every model outside their short lists.
 */
using System;
using EltaTo.FENVOZO.Licensing;
using Alvotor.Utilities.Extensions;

namespace EltaTo.FENVOZO.Licensing
{
	public static class OMSModelHelper
	{
		// ======================================================================
		// Model Number Helpers
		// ======================================================================
		#region Model Number Helpers
		public static OMSModel Parse(string model)
		{
			// OMS Models
			if (model.Equals("OMS1", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS 1", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS-1", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("1", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMS1; }
			// Like the block above, each model accepts a few spellings compared
			// case-insensitively, such as "oms 2" or "OMS-2", and the first block that matches
			// wins. The model argument must not be null, because Equals is called on it.
			if (model.Equals("OMS2", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS 2", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS-2", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("2", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMS2; }
			if (model.Equals("OMS3", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS 3", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS-3", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("3", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMS3; }
			// ELITE, and several models further down, accept only their exact name, though in any
			// case.
			if (model.Equals("ELITE", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.ELITE; }
			if (model.Equals("OMS0", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS 0", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS-0", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("0", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMS0; }
			// The suffixed OMS0 forms have no bare-digit alias, and "0" on its own is matched
			// earlier as OMS0.
			if (model.Equals("OMS0W", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS0 W", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS0-W", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMS0_W; }
			if (model.Equals("OMS0A", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS0 A", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS0-A", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMS0_A; }
			if (model.Equals("OMS0WA", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS0 WA", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMS0-WA", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMS0_WA; }
			if (model.Equals("SIGNATURE", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.SIGNATURE; }
			if (model.Equals("OMP", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMP; }
			if (model.Equals("OMPW", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMP W", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMP-W", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMP_W; }
			if (model.Equals("OMPA", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMP A", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMP-A", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMP_A; }
			if (model.Equals("OMPWA", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMP WA", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OMP-WA", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OMP_WA; }
			if (model.Equals("OWP2", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OWP 2", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OWP-2", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OWP_2; }
			if (model.Equals("WA50", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("WA 50", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("WA-50", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.WA_50; }
			if (model.Equals("OBS", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OBS; }
			if (model.Equals("PFS", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.PFS; }
			if (model.Equals("Solo", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.Solo; }
			if (model.Equals("AMP", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.AMP; }
			if (model.Equals("Duet", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.Duet; }
			// "Duet" is matched with Equals, so it does not also catch "Duet+", which maps to
			// Duet_Plus here.
			if (model.Equals("Duet+", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.Duet_Plus; }
			if (model.Equals("Nano", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.Nano; }
			if (model.Equals("Quartet", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.Quartet; }
			if (model.Equals("PFS2", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("PFS-2", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.PFS2; }
			if (model.Equals("CS200", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("CS-200", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("CS 200", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.CS200; }
			if (model.Equals("CS100", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("CS-100", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("CS 100", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.CS100; }
			if (model.Equals("CS300", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("CS-300", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("CS 300", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.CS300; }
			// MS3 accepts only one exact parenthesised variant, while MS1A and MS1 below accept
			// any text after their opening parenthesis because they use StartsWith.
			if (model.Equals("MS3", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("MS-3", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("MS-3 (XTR)", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.MS3; }
			// A string such as "MS-1A (rev B)" starts with "MS-1A (" but not with "MS-1 (",
			// because the fifth character differs, so the MS1A and MS1 checks never overlap.
			if (model.Equals("MS1A", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("MS-1A", StringComparison.OrdinalIgnoreCase) ||
					model.StartsWith("MS-1A (", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.MS1A; }
			if (model.Equals("MS1", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("MS-1", StringComparison.OrdinalIgnoreCase) ||
					model.StartsWith("MS-1 (", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.MS1; }
			// Accepts the bare name or one exact longer label.
			if (model.Equals("OASASI", StringComparison.OrdinalIgnoreCase) ||
					model.Equals("OASASI (Northwind Sound)", StringComparison.OrdinalIgnoreCase))
			{ return OMSModel.OASASI; }
			// Text that no alias matches is passed to EnumExtensions.TryParse, with Unknown as the
			// fallback and true as its flag argument.
			return EnumExtensions.TryParse(model, OMSModel.Unknown, true);
		}
		public static OMSModel Parse(int model)
		{
			// Only integers that name a member are cast, and all others become Unknown, so
			// Parse(ToInteger(m)) returns m for any defined m.
			if (Enum.IsDefined(typeof(OMSModel), model))
			{ return (OMSModel)model; }
			return OMSModel.Unknown;
		}
		public static int ToInteger(OMSModel model)
		{ return (int)model; }
		/// <summary>
		/// OMSLicenseV2 writes this member name into its XML and hashes it, so renaming a member
		/// changes the sums of existing licenses. For an undefined value, Enum.GetName returns
		/// null.
		/// </summary>
		public static string ToString(OMSModel model)
		{ return Enum.GetName(typeof(OMSModel), model); }
		#endregion


		// ======================================================================
		// Model Number Directives
		// ======================================================================
		public static int PlayerCount(OMSModel model)
		{
			// Unknown, and any model not listed, fall through to 0 players. For example, PFS gives
			// 7 and Duet_Plus gives 3.
			switch (model)
			{
				case OMSModel.OMS1: return 3;
				case OMSModel.OMS2: return 3;
				case OMSModel.OMS3: return 4;
				case OMSModel.OMS0: return 1;
				case OMSModel.OMS0_W: return 1;
				case OMSModel.OMS0_A: return 1;
				case OMSModel.OMS0_WA: return 1;
				case OMSModel.OMP: return 1;
				case OMSModel.OMP_W: return 1;
				case OMSModel.OMP_A: return 1;
				case OMSModel.OMP_WA: return 1;
				case OMSModel.SIGNATURE: return 1;
				case OMSModel.ELITE: return 3;
				case OMSModel.OWP_2: return 1;
				case OMSModel.WA_50: return 1;
				case OMSModel.OBS: return 1;
				case OMSModel.PFS: return 7;
				case OMSModel.Solo: return 2;
				case OMSModel.AMP: return 1;
				case OMSModel.Duet: return 2;
				case OMSModel.Duet_Plus: return 3;
				case OMSModel.Nano: return 1;
				case OMSModel.Quartet: return 4;
				case OMSModel.PFS2: return 4;
				case OMSModel.CS200: return 2;
				case OMSModel.CS100: return 1;
				case OMSModel.CS300: return 3;
				case OMSModel.MS3: return 3;
				case OMSModel.MS1: return 1;
				case OMSModel.MS1A: return 1;
				case OMSModel.OASASI: return 1;
			}
			return 0;
		}
		
		// To support the new features introduced in OMS License v2,
		// we need to convert OMSModel enum into a set of feature flags/keys.
		public static bool HasMode_Audio(OMSModel model)
		{
			// Audio mode, and the player and server components below, are granted to every value
			// except Unknown, including integers that have no named member.
			if (model == OMSModel.Unknown)
			{ return false; }
			return true;
		}
		public static bool HasComponent_Player(OMSModel model)
		{
			if (model == OMSModel.Unknown)
			{ return false; }
			return true;
		}
		public static bool HasComponent_Server(OMSModel model)
		{
			if (model == OMSModel.Unknown)
			{ return false; }
			return true;
		}
		public static bool HasComponent_PlayFiServer(OMSModel model)
		{
			// Only PFS and PFS2 return true.
			switch (model)
			{
				case OMSModel.PFS: return true;
				case OMSModel.PFS2: return true;
			}
			return false;
		}
		public static bool HasComponent_AES67(OMSModel model)
		{
			// Only CS100 and CS300 return true, while CS200 returns false.
			switch (model)
			{
				case OMSModel.CS100: return true;
				case OMSModel.CS300: return true;
			}
			return false;
		}
		public static bool HasComponent_CDRipper(OMSModel model)
		{
			// OMS3 is the only model that has this component.
			if (model == OMSModel.OMS3) return true;
			return false;
		}
		public static int StorageLimitGB(OMSModel model)
		{
			// OMS2 gets 500 and OMS3 gets 1000. Unknown and every other model give 0, which is
			// also what Feature_StorageLimit_GB returns when the key is missing.
			switch (model)
			{
				case OMSModel.Unknown: return 0;
				case OMSModel.OMS2: return 500;
				case OMSModel.OMS3: return 1000;
			}
			return 0;
		}
	}
}
