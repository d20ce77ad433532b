/*
 * Represents a license record that extends BaseRecordCE with serial numbers, an enabled flag, a
 * set of normalized MAC addresses, a string-valued feature table, issue and expiry data and an MD5
 * checksum, all serializable through data and configuration contracts. Typed feature properties
 * read and write the feature table through shared helpers that parse the strings and fall back to
 * defaults. GenerateMD5Sum hashes the fields in a fixed, case-normalized and sorted order, so
 * equal contents give equal sums. Static helpers build random serial numbers, clean MAC address
 * strings and list the local machine's physical addresses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Security.Cryptography;

using Alvotor.Utilities;
using Alvotor.Utilities.Cryptography;
using Alvotor.Utilities.ConfigurationSerializer;

using EltaTo.FENVOZO.Common.Database.Data.Base;


namespace EltaTo.FENVOZO.Licensing
{
	[DataContract(Name = "License", Namespace = FENVOZOConstants.NAMESPACE)]
	[RobustConfigurationContract(Name = "License", Namespace = FENVOZOConstants.NAMESPACE)]
	public class License
		: BaseRecordCE
	{

		// ****************************************************************


		private string _hwSerialNo = "";
		[DataMember]
		[RobustConfigurationMember]
		public string HwSerialNo
		{
			// The string setters ignore null, so these properties keep returning a non-null
			// string.
			set { if (value != null) _hwSerialNo = value; }
			get { return _hwSerialNo; }
		}

		private string _swSerialNo = "";
		[DataMember]
		[RobustConfigurationMember]
		public string SwSerialNo
		{
			set { if (value != null) _swSerialNo = value; }
			get { return _swSerialNo; }
		}

		private string _modelId = "";
		[DataMember]
		[RobustConfigurationMember]
		public string ModelId
		{
			set { if (value != null) _modelId = value; }
			get { return _modelId; }
		}


		private bool _enabled = false;
		[DataMember]
		[RobustConfigurationMember]
		public bool Enabled
		{
			set { _enabled = value; }
			get { return _enabled; }
		}


		/// <summary>
		/// Used as a set: the keys are cleaned MAC addresses, and AddMACAddress always stores true
		/// as the value.
		/// </summary>
		private Dictionary<string, bool> _macAddresses = new Dictionary<string, bool>();
		[DataMember]
		[RobustConfigurationMember]
		public Dictionary<string, bool> MACAddresses
		{
			set { if (value != null) _macAddresses = value; }
			get { return _macAddresses; }
		}
		/// <summary>
		/// Only addresses that clean to exactly 12 characters are added; for example,
		/// 00-1A-2B-3C-4D-5E becomes 001a2b3c4d5e. A repeat is ignored.
		/// </summary>
		public void AddMACAddress(string macAddress)
		{
			var str = CleanMACAddress(macAddress);
			if (String.IsNullOrEmpty(str)) return;
			if (str.Length != 12) return;

			lock (_macAddresses)
			{
				if (!_macAddresses.ContainsKey(str))
				{
					_macAddresses.Add(str, true);
				}
			}
		}
		/// <summary>
		/// The same cleaning is applied but without the length check, so any cleaned form that
		/// matches a key is removed.
		/// </summary>
		public void RemoveMACAddress(string macAddress)
		{
			var str = CleanMACAddress(macAddress);
			if (String.IsNullOrEmpty(str)) return;

			lock (_macAddresses)
			{
				if (_macAddresses.ContainsKey(str))
				{
					_macAddresses.Remove(str);
				}
			}
		}


		public static string FEATURE_KEY_COMPONENT_AKEMISERVER = "component/akemi/server";
		public static string FEATURE_KEY_COMPONENT_AYANE = "component/ayane";
		public static string FEATURE_KEY_COMPONENT_PLEXMC = "component/plexmc";
		public static string FEATURE_KEY_MODE_VIDEO = "mode/video";
		public static string FEATURE_KEY_MODE_AUDIO = "mode/audio";
		public static string FEATURE_KEY_MODE_IMAGE = "mode/image";
		public static string FEATURE_KEY_STORAGE_GBLIMIT = "storage/gblimit";

		/// <summary>
		/// Values are strings; the typed helpers store booleans as True or False and integers as
		/// decimal text.
		/// </summary>
		private Dictionary<string, string> _features = new Dictionary<string, string>();
		[DataMember]
		[RobustConfigurationMember]
		public Dictionary<string, string> Features
		{
			set { if (value != null) _features = value; }
			get { return _features; }
		}
		/// <summary>
		/// An empty value deletes an existing key and is ignored for a missing one; any other value
		/// inserts or overwrites.
		/// </summary>
		public void AddFeature(string id, string value)
		{
			if (String.IsNullOrEmpty(id)) return;

			lock (_features)
			{
				if (_features.ContainsKey(id))
				{
					if (String.IsNullOrEmpty(value))
					{
						_features.Remove(id);
						return;
					}
					else
					{
						_features[id] = value;
						return;
					}
				}
				else if (!String.IsNullOrEmpty(value))
				{
					_features.Add(id, value);
					return;
				}
			}
		}
		public void RemoveFeature(string id)
		{
			if (String.IsNullOrEmpty(id)) return;

			lock (_features)
			{
				if (_features.ContainsKey(id))
				{
					_features.Remove(id);
				}
			}
		}

		/// <summary>
		/// Returns false for a missing key or for any text that bool.Parse rejects; parsing ignores
		/// case, so true and TRUE both read as true.
		/// </summary>
		protected bool Feature_GetBooleanValue(string key)
		{
			if (String.IsNullOrEmpty(key)) return false;

			lock (_features)
			{
				if (_features.ContainsKey(key))
				{
					var str = _features[key];
					try
					{
						return bool.Parse(str);
					}
					catch { /* in case of error, returns false */ }
				}
				return false;
			}
		}
		/// <summary>
		/// Unlike AddFeature, this stores false as the text False instead of removing the key.
		/// </summary>
		protected void Feature_SetBooleanValue(string key, bool value)
		{
			if (String.IsNullOrEmpty(key)) return;

			lock (_features)
			{
				if (_features.ContainsKey(key))
				{
					_features[key] = value.ToString();
				}
				else
				{
					_features.Add(key, value.ToString());
				}
			}
		}

		/// <summary>
		/// Each flag property maps to one fixed feature key, so a feature set through AddFeature
		/// with the same key is read back here.
		/// </summary>
		public bool Feature_HasComponent_AkemiServer
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_AKEMISERVER, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_AKEMISERVER); }
		}
		public bool Feature_HasComponent_Ayane
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_AYANE, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_AYANE); }
		}
		public bool Feature_HasComponent_PlexMC
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_PLEXMC, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_PLEXMC); }
		}

		public bool Feature_HasMode_Video
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_MODE_VIDEO, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_MODE_VIDEO); }
		}
		public bool Feature_HasMode_Audio
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_MODE_AUDIO, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_MODE_AUDIO); }
		}
		public bool Feature_HasMode_Image
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_MODE_IMAGE, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_MODE_IMAGE); }
		}


		/// <summary>
		/// A missing key, or text that int.Parse rejects, yields defaultValue: 50 reads as 50,
		/// while 50GB reads as 0 with the default.
		/// </summary>
		protected int Feature_GetIntegerValue(string key, int defaultValue = 0)
		{
			if (String.IsNullOrEmpty(key)) return defaultValue;

			lock (_features)
			{
				if (_features.ContainsKey(key))
				{
					var str = _features[key];
					try
					{
						return int.Parse(str);
					}
					catch { /* in case of error, returns the default value */ }
				}
				return defaultValue;
			}
		}
		protected void Feature_SetIntegerValue(string key, int value)
		{
			if (String.IsNullOrEmpty(key)) return;

			lock (_features)
			{
				if (_features.ContainsKey(key))
				{
					_features[key] = value.ToString();
				}
				else
				{
					_features.Add(key, value.ToString());
				}
			}
		}
		/// <summary>
		/// Reads 0 when the limit has never been set.
		/// </summary>
		public int Feature_StorageLimit_GB
		{
			set { Feature_SetIntegerValue(FEATURE_KEY_STORAGE_GBLIMIT, value); }
			get { return Feature_GetIntegerValue(FEATURE_KEY_STORAGE_GBLIMIT); }
		}


		private string _notes = "";
		[DataMember]
		[RobustConfigurationMember]
		public string Notes
		{
			set { if (value != null) _notes = value; }
			get { return _notes; }
		}


		private string _customerId = "";
		[DataMember]
		[RobustConfigurationMember]
		public string CustomerId
		{
			set { if (value != null) _customerId = value; }
			get { return _customerId; }
		}

		private string _generatedBy = "";
		[DataMember]
		[RobustConfigurationMember]
		public string GeneratedBy
		{
			set { if (value != null) _generatedBy = value; }
			get { return _generatedBy; }
		}

		private DateTime _issuedDate = DateTime.Now;
		[DataMember]
		[RobustConfigurationMember]
		public DateTime IssuedDate
		{
			set { _issuedDate = value; }
			get { return _issuedDate; }
		}

		private string _issuedTo = "";
		[DataMember]
		[RobustConfigurationMember]
		public string IssuedTo
		{
			set { if (value != null) _issuedTo = value; }
			get { return _issuedTo; }
		}

		private DateTime _expiresDate = DateTime.MinValue;
		[DataMember]
		[RobustConfigurationMember]
		public DateTime ExpiresDate
		{
			set { _expiresDate = value; }
			get { return _expiresDate; }
		}

		private int _expiresDays = 0;
		[DataMember]
		[RobustConfigurationMember]
		public int ExpiresDays
		{
			set { _expiresDays = value; }
			get { return _expiresDays; }
		}

		/// <summary>
		/// Md5Sum is not itself part of the text hashed by GenerateMD5Sum, so storing it does not
		/// change the computed value.
		/// </summary>
		private string _md5sum = "";
		[DataMember]
		[RobustConfigurationMember]
		public string Md5Sum
		{
			set { if (value != null) _md5sum = value; }
			get { return _md5sum; }
		}

		public License()
		{
		}

		/// <summary>
		/// For example, software serial X1 with hardware serial x1 prints X1 OK, because the
		/// hardware serial is shown only when it differs ignoring case.
		/// </summary>
		public override string ToString()
		{
			StringBuilder str = new StringBuilder();
			str.Append(SwSerialNo);
			if (!SwSerialNo.Equals(HwSerialNo, StringComparison.OrdinalIgnoreCase))
			{
				str.Append(" (");
				str.Append(HwSerialNo);
				str.Append(")");
			}
			str.Append(" ");
			str.Append(this.Condition.ToString());
			return str.ToString();
		}


		/// <summary>
		/// Defaults to OK and is included in both ToString and the checksum.
		/// </summary>
		protected LicenseCondition _condition = LicenseCondition.OK;
		[DataMember]
		[RobustConfigurationMember]
		public LicenseCondition Condition
		{
			set { _condition = value; }
			get { return _condition; }
		}


		/// <summary>
		/// Builds one string from the inherited timestamps and editor, the upper-cased serials and
		/// model, the enabled flag, the MAC and feature entries, the expiry fields and the
		/// condition, then hashes it. Changing any field's format or order changes the result for
		/// every existing license.
		/// </summary>
		public static string GenerateMD5Sum(License license)
		{
			if (license == null) throw new ArgumentNullException("license");

			var str = new StringBuilder();
			str.Append(license.Created.ToString("yyyy/MM/dd hh:mm:ss"));
			str.Append(license.LastEditedOn.ToString("yyyy/MM/dd hh:mm:ss"));
			str.Append(license.LastEditedBy.ToUpper());
			str.Append(license.SwSerialNo.ToUpper());
			str.Append(license.HwSerialNo.ToUpper());
			str.Append(license.ModelId.ToUpper());
			if (license.Enabled) str.Append("True"); else str.Append("False");

			// Keys are sorted before they are appended so that the dictionaries' internal order
			// cannot change the hash.
			var macList = license.MACAddresses.Keys.ToList();
			macList.Sort();
			foreach (var mc in macList)
			{
				str.Append(mc.ToLower());
			}

			var prodList = license.Features.Keys.ToList();
			prodList.Sort();
			foreach (var ky in prodList)
			{
				str.Append(ky.ToLower());
				str.Append(license.Features[ky].ToLower());
			}

			str.Append(license.ExpiresDate.ToString("yyyy/MM/dd hh:mm:ss"));
			str.Append(license.ExpiresDays.ToString());
			str.Append(license.Condition.ToString());
			return HashMD5.Sum(str.ToString());
		}

		/// <summary>
		/// Both condition methods reject null and otherwise return OK for any license.
		/// </summary>
		public static LicenseCondition DetermineCondition_AtSever(License license)
		{
			if (license == null) throw new ArgumentNullException("license");
			return LicenseCondition.OK;
		}

		public static LicenseCondition DetermineCondition_AtAgent(License license)
		{
			if (license == null) throw new ArgumentNullException("license");

			return LicenseCondition.OK;
		}

		/// <summary>
		/// Builds a 19-character serial made of four groups of four characters joined by dashes.
		/// The first four characters come from the trimmed prefix, with random characters filling
		/// any missing positions, and the other twelve are always random. For example, prefix AB
		/// gives AB plus two random characters, then three random groups. Prefix characters past
		/// the fourth are ignored.
		/// </summary>
		public static string GenerateSerialNumber(string prefix)
		{
			StringBuilder str = new StringBuilder();

			if (String.IsNullOrEmpty(prefix))
			{
				prefix = "";
			}
			else
			{
				prefix = prefix.Trim();
			}
			// One cryptographic generator supplies every random character of this serial.
			var rnd = RandomNumberGenerator.Create();

			if (prefix.Length > 0)
			{
				str.Append(prefix.Substring(0, 1));
			}
			else
			{
				str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			}

			if (prefix.Length > 1)
			{
				str.Append(prefix.Substring(1, 1));
			}
			else
			{
				str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			}

			if (prefix.Length > 2)
			{
				str.Append(prefix.Substring(2, 1));
			}
			else
			{
				str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			}

			if (prefix.Length > 3)
			{
				str.Append(prefix.Substring(3, 1));
			}
			else
			{
				str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			}

			str.Append("-");
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append("-");
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append("-");
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			str.Append(GetSerialNumberCharacter(NextRandomIndex(rnd, 28)));
			return str.ToString();
		}

		/// <summary>
		/// Four random bytes form an unsigned 32-bit value, and its remainder by maxValue lies
		/// between 0 and maxValue minus 1, so 28 yields an index from 0 to 27.
		/// </summary>
		private static int NextRandomIndex(RandomNumberGenerator rng, int maxValue)
		{
			var buffer = new byte[4];
			rng.GetBytes(buffer);
			return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)maxValue);
		}

		private static string GetSerialNumberCharacter(int index)
		{
			// Maps an index to one character of the serial alphabet of digits and selected
			// upper-case letters; an index outside the cases returns an empty string.
			switch (index)
			{
				case 0: return "0";
				case 1: return "1";
				case 2: return "2";
				case 3: return "3";
				case 4: return "4";
				case 5: return "5";
				case 6: return "6";
				case 7: return "7";
				case 8: return "8";
				case 9: return "9";
				case 10: return "A";
				case 11: return "C";
				case 12: return "E";
				case 13: return "F";
				case 14: return "G";
				case 15: return "H";
				case 16: return "J";
				case 17: return "K";
				case 18: return "M";
				case 19: return "N";
				case 20: return "P";
				case 21: return "Q";
				case 22: return "R";
				case 23: return "T";
				case 24: return "U";
				case 25: return "V";
				case 26: return "W";
				case 27: return "X";
				case 28: return "Y";
			}
			return "";
		}

		public static string CleanMACAddress(string macAddress)
		{
			if (String.IsNullOrEmpty(macAddress)) return "";
			// Drops every character that is not a letter, digit or underscore and lower-cases the
			// rest; for example, 00:1A:2B:3C:4D:5E becomes 001a2b3c4d5e.
			return Regex.Replace(macAddress, "[^\\w]", "").ToLower();
		}

		/// <summary>
		/// Collects the physical address of every interface except loopback and tunnel interfaces.
		/// </summary>
		public static List<PhysicalAddress> ListLocalMacAddresses()
		{
			List<PhysicalAddress> macAddresses = new List<PhysicalAddress>();

			foreach (NetworkInterface net in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (net.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
				if (net.NetworkInterfaceType == NetworkInterfaceType.Tunnel) continue;
				// Interfaces that report this fixed address text are skipped as well.
				if (net.GetPhysicalAddress().ToString().Equals("02004C4F4F50", StringComparison.OrdinalIgnoreCase)) continue;

				// For a six-byte address, PhysicalAddress.ToString gives upper-case hex without
				// separators, which AddMACAddress cleans to the lower-case 12-character key form.
				macAddresses.Add(net.GetPhysicalAddress());
			}

			return macAddresses;
		}
	}

}
