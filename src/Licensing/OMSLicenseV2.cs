/*
 * Holds one license record that ties a software serial, hardware serial, OEM id and model to a set
 * of player MAC addresses and string feature values, and can be serialized through data contracts.
 * Typed feature properties read and write the Features dictionary under fixed keys.
 * AssignFeaturesFromModel fills those keys from OMSModelHelper, so a model's capabilities are
 * carried on the license itself. GenerateSHA1Sum builds a pipe-separated string from selected
 * fields and hashes it, and ToXmlString embeds that freshly computed hash as server_hash. Serial
 * and MAC inputs pass through CleanMACAddress before they are stored, and this class's own methods
 * lock the dictionaries while they edit them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.NetworkInformation;
using Alvotor.Utilities.Extensions;
using EltaTo.FENVOZO.Common.Database.Data.Base;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using Alvotor.Utilities.Cryptography;

namespace EltaTo.FENVOZO.Licensing
{
	/// <summary>
	/// Both attribute sets give the same contract name and namespace, so the data contract
	/// serializer and the configuration serializer know this type by one name.
	/// </summary>
	[DataContract(Name = "OMSLicenseV2", Namespace = "http://www.alvotor.com/draderex/2012")]
	[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationContractAttribute(Name = "OMSLicenseV2", Namespace = "http://www.alvotor.com/draderex/2012")]
	public class OMSLicenseV2 : BaseRecordCE
	{
		// ======================================================================
		// Fields
		// ======================================================================
		#region Fields

		private string _swSerialNo = "";
		private string _hwSerialNo = "";
		private OMS_OEMID _oemId;
		private string _swVersion = "";
		public OMSModel _model;
		private bool _enabled;
		/// <summary>
		/// Keys are cleaned, lowercase MAC strings. AddPlayerMACAddress always stores true as the
		/// value, so the keys carry the meaning.
		/// </summary>
		private Dictionary<string, bool> _playerMACs = new Dictionary<string, bool>();
		/// <summary>
		/// Maps a feature id to a string value: boolean features are stored as "True" or "False",
		/// and integer features as decimal text.
		/// </summary>
		private Dictionary<string, string> _features = new Dictionary<string, string>();
		private string _notes = "";
		private string _customerId = "";
		private string _generatedBy = "";
		private DateTime _issuedDate = DateTime.Now;
		private string _issuedTo = "";
		/// <summary>
		/// MinValue means there is no fixed expiry date, and both ToXmlString and GenerateSHA1Sum
		/// leave the date out while it is not later than MinValue.
		/// </summary>
		private DateTime _expiresDate = DateTime.MinValue;
		private int _expiresDays = 0;
		private string _sha1sum = "";
		/// <summary>
		/// Starts as OK, and the DetermineCondition methods also only return OK, so any other
		/// condition has to be assigned from outside this class.
		/// </summary>
		private LicenseCondition _condition = LicenseCondition.OK;

		#endregion


		// ======================================================================
		// Properties
		// ======================================================================
		#region Properties
		
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public string SwSerialNo
		{
			set
			{
				// Removes every non-word character and then uppercases, so "ab:cd-12" is stored as
				// "ABCD12". A null value is ignored and the previous value is kept.
				if (value != null)
				{ _swSerialNo = CleanMACAddress(value).ToUpper(); }
			}
			get
			{ return _swSerialNo; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public string HwSerialNo
		{
			set
			{
				// Stored exactly as given, unlike SwSerialNo. GenerateSHA1Sum uppercases it when
				// hashing, so differences in case do not change the sum.
				if (value != null)
				{ _hwSerialNo = value; }
			}
			get
			{ return _hwSerialNo; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public OMS_OEMID OemId
		{
			set { _oemId = value; }
			get { return _oemId; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public string SwVersion
		{
			set
			{
				if (value != null)
				{ _swVersion = value; }
			}
			get
			{ return _swVersion; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public OMSModel Model
		{
			set { _model = value; }
			get { return _model; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public bool Enabled
		{
			set { _enabled = value; }
			get { return _enabled; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public Dictionary<string, bool> PlayerMACs
		{
			set
			{
				// A null assignment is ignored, which keeps the dictionary non-null for the lock
				// statements, the enumeration in ToXmlString and the count used in the hash.
				if (value != null)
				{ _playerMACs = value; }
			}
			get
			{ return _playerMACs; }
		}
		/// <summary>
		/// Accepts only addresses that are exactly 12 characters long after cleaning. For example,
		/// "00:1A:2B:3C:4D:5E" becomes "001a2b3c4d5e" and is added, while a cleaned string of any
		/// other length is dropped without error. An address that is already present is left as it
		/// is.
		/// </summary>
		public void AddPlayerMACAddress(string macAddress)
		{
			string cleanMac = CleanMACAddress(macAddress);
			if (string.IsNullOrEmpty(cleanMac)) { return; }
			if (cleanMac.Length != 12) { return; }

			lock (_playerMACs)
			{
				if (_playerMACs.ContainsKey(cleanMac) == false)
				{ _playerMACs.Add(cleanMac, true); }
			}
		}
		public void RemovePlayerMACAddress(string macAddress)
		{
			// There is no length check here. Cleaning lowercases and removes separators, so the
			// caller's casing and punctuation do not affect which entry is found.
			string cleanMac = CleanMACAddress(macAddress);
			if (string.IsNullOrEmpty(cleanMac)) { return; }

			lock (_playerMACs)
			{
				if (_playerMACs.ContainsKey(cleanMac))
				{ _playerMACs.Remove(cleanMac); }
			}
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public Dictionary<string, string> Features
		{
			set
			{
				if (value != null)
				{ _features = value; }
			}
			get
			{ return _features; }
		}
		/// <summary>
		/// Works as set-or-delete: a null or empty value removes an existing id and never creates a
		/// new one, while a non-empty value adds the id or overwrites it.
		/// </summary>
		public void AddFeature(string id, string value)
		{
			if (string.IsNullOrEmpty(id)) { return; }

			lock (_features)
			{
				if (_features.ContainsKey(id))
				{
					if (string.IsNullOrEmpty(value))
					{ _features.Remove(id); }
					else
					{ _features[id] = value; }
				}
				else
				{
					if (string.IsNullOrEmpty(value) == false)
					{ _features.Add(id, value); }
				}
			}
		}
		public void RemoveFeature(string id)
		{
			if (string.IsNullOrEmpty(id)) { return; }

			lock (_features)
			{
				if (_features.ContainsKey(id))
				{ _features.Remove(id); }
			}
		}

		// The currently defined OMS Feature Keys are:
		public static string FEATURE_KEY_MODE_AUDIO = "mode/audio";
		public static string FEATURE_KEY_COMPONENT_SERVER = "component/server";
		public static string FEATURE_KEY_COMPONENT_PLAYER = "component/player";
		public static string FEATURE_KEY_COMPONENT_PLAYFI_SERVER = "component/playfi/server";
		public static string FEATURE_KEY_COMPONENT_AES67 = "component/aes67";
		public static string FEATURE_KEY_COMPONENT_CD_RIPPER = "component/cdripper";
		public static string FEATURE_KEY_STORAGE_GBLIMIT = "storage/gblimit";
		/// <summary>
		/// Returns false for a missing key, an empty key or text that bool.Parse rejects.
		/// bool.Parse accepts "True" as well as "true", so a value written in either case still
		/// counts.
		/// </summary>
		protected bool Feature_GetBooleanValue(string key)
		{
			if (string.IsNullOrEmpty(key)) { return false; }
			lock (_features)
			{
				if (_features.ContainsKey(key))
				{
					string value = _features[key];
					try
					{ return bool.Parse(value); }
					catch { }
				}
				return false;
			}
		}
		/// <summary>
		/// Writes bool.ToString(), which is "True" or "False", and adds the key if it is absent.
		/// </summary>
		protected void Feature_SetBooleanValue(string key, bool value)
		{
			if (string.IsNullOrEmpty(key)) { return; }
			lock (_features)
			{
				if (_features.ContainsKey(key))
				{ _features[key] = value.ToString(); }
				else
				{ _features.Add(key, value.ToString()); }
			}
		}
		// mode/audio
		public bool Feature_HasMode_Audio
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_MODE_AUDIO, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_MODE_AUDIO); }
		}
		// component/server
		public bool Feature_HasComponent_Server
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_SERVER, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_SERVER); }
		}
		// component/player
		public bool Feature_HasComponent_Player
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_PLAYER, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_PLAYER); }
		}
		// component/playfi/server
		public bool Feature_HasComponent_PlayFiServer
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_PLAYFI_SERVER, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_PLAYFI_SERVER); }
		}
		// component/aes67
		public bool Feature_HasComponent_AES67
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_AES67, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_AES67); }
		}
		// component/cdripper
		public bool Feature_HasComponent_CDRipper
		{
			set { Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_CD_RIPPER, value); }
			get { return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_CD_RIPPER); }
		}
		// storage/gblimit
		protected int Feature_GetIntegerValue(string key, int defaultValue = 0)
		{
			if (string.IsNullOrEmpty(key)) { return defaultValue; }
			lock (_features)
			{
				if (_features.ContainsKey(key))
				{
					string value = _features[key];
					try
					{ return int.Parse(value); }
					catch { }
				}
				return defaultValue;
			}
		}
		protected void Feature_SetIntegerValue(string key, int value)
		{
			if (string.IsNullOrEmpty(key)) { return; }
			lock (_features)
			{
				if (_features.ContainsKey(key))
				{ _features[key] = value.ToString(); }
				else
				{ _features.Add(key, value.ToString()); }
			}
		}
		public int Feature_StorageLimit_GB
		{
			set { Feature_SetIntegerValue(FEATURE_KEY_STORAGE_GBLIMIT, value); }
			// Returns 0 both when the key is missing and when it holds text that is not an
			// integer.
			get { return Feature_GetIntegerValue(FEATURE_KEY_STORAGE_GBLIMIT); }
		}

		// When we import a license, we must set the feature flags.
		public void AssignFeaturesFromModel()
		{
			// For Unknown, the whole dictionary is cleared, including feature ids that this method
			// does not manage.
			if (Model == OMSModel.Unknown)
			{
				Features.Clear();
				return;
			}

			// Any other model overwrites only the seven managed keys and leaves other feature ids
			// in place. For OMS3 the result is: audio, player and server True, playfi server
			// False, cdripper True, aes67 False, and storage/gblimit 1000.
			Feature_HasMode_Audio = OMSModelHelper.HasMode_Audio(Model);
			Feature_HasComponent_Player = OMSModelHelper.HasComponent_Player(Model);
			Feature_HasComponent_Server = OMSModelHelper.HasComponent_Server(Model);
			Feature_HasComponent_PlayFiServer = OMSModelHelper.HasComponent_PlayFiServer(Model);
			Feature_HasComponent_CDRipper = OMSModelHelper.HasComponent_CDRipper(Model);
			Feature_HasComponent_AES67 = OMSModelHelper.HasComponent_AES67(Model);
			Feature_StorageLimit_GB = OMSModelHelper.StorageLimitGB(Model);
		}

		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public string Notes
		{
			set
			{
				if (value != null)
				{ _notes = value; }
			}
			get
			{ return _notes; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public string CustomerId
		{
			set
			{
				if (value != null)
				{ _customerId = value; }
			}
			get
			{ return _customerId; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public string GeneratedBy
		{
			set
			{
				if (value != null)
				{ _generatedBy = value; }
			}
			get
			{ return _generatedBy; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public DateTime IssuedDate
		{
			set { _issuedDate = value; }
			get { return _issuedDate; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public string IssuedTo
		{
			set
			{
				if (value != null)
				{ _issuedTo = value; }
			}
			get
			{ return _issuedTo; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public DateTime ExpiresDate
		{
			set { _expiresDate = value; }
			get { return _expiresDate; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public int ExpiresDays
		{
			set { _expiresDays = value; }
			get { return _expiresDays; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public string SHA1Sum
		{
			set
			{
				if (value != null)
				{ _sha1sum = value; }
			}
			get
			{ return _sha1sum; }
		}
		[DataMember]
		[Alvotor.Utilities.ConfigurationSerializer.RobustConfigurationMemberAttribute]
		public LicenseCondition Condition
		{
			set { _condition = value; }
			get { return _condition; }
		}
		
		#endregion


		// ======================================================================
		// Instanciation
		// ======================================================================
		#region Instanciation
		public OMSLicenseV2()
		{
			// REMEMBER: Within this constructor is not the right place to initialize Fields.
			// This constructor is NOT called by the DataContractSerializer.
			// At that time, the private (not backing-field) Fields will initialized DEFAULT.
			// Instead, use the private (not backing-field) Fields or the Public Properties within this Constructor.
			// Use a method annotated with attribute OnDeserializing for custom initialization.
		}
		#endregion


		// ======================================================================
		// Overridden Methods
		// ======================================================================
		#region Overridden Methods
		public override string ToString()
		{
			StringBuilder sbOut = new StringBuilder();
			sbOut.Append(HwSerialNo);
			sbOut.Append(" ");
			// Appends the enum member name, giving for example "HW123 OK".
			sbOut.Append(Condition);
			return sbOut.ToString();
		}
		#endregion


		// ======================================================================
		// Public Methods
		// ======================================================================
		#region Public Methods
		public string ToXmlString()
		{
			StringBuilder license = new StringBuilder();

			license.Append("<Exam2>");
			license.Append("<license ");
			// Uses a 12-hour clock with an AM/PM marker, while GenerateSHA1Sum uses a 24-hour
			// format, so the two date strings are not interchangeable.
			license.Append("created=\"" + Created.ToString("yyyy/MM/dd - hh:mm:ss tt") + "\" ");
			license.Append("sw_serial_no=\"" + SwSerialNo + "\" ");
			license.Append("hw_serial_no=\"" + HwSerialNo + "\" ");
			license.Append("oem_id=\"" + OMS_OEMIDHelper.ToString(OemId) + "\" ");
			license.Append("sw_version=\"" + SwVersion + "\" ");
			license.Append("model=\"" + OMSModelHelper.ToString(Model) + "\" ");
			if (Enabled)
			{ license.Append("enabled=\"true\" "); }
			else
			{ license.Append("enabled=\"false\" "); }
			// A date equal to MinValue is treated as unset, and its attribute is omitted.
			if (IssuedDate > DateTime.MinValue)
			{ license.Append("issued_date=\"" + IssuedDate.ToString("yyyy/MM/dd - hh:mm:ss tt") + "\" "); }
			if (ExpiresDate > DateTime.MinValue)
			{ license.Append("expires_date=\"" + ExpiresDate.ToString("yyyy/MM/dd - hh:mm:ss tt") + "\" "); }
			license.Append("expires_days=\"" + ExpiresDays.ToString() + "\" ");
			license.Append("condition=\"" + Condition.ToString() + "\" ");
			// The hash is recomputed from the current fields rather than read from SHA1Sum, so it
			// reflects any edits made after that property was set.
			license.Append("server_hash=\"" + OMSLicenseV2.GenerateSHA1Sum(this) + "\" ");
			license.Append(">");

			license.Append("<player_macs>");
			// Only the MAC keys are written, and their bool values are dropped.
			foreach (string mac in PlayerMACs.Keys)
			{ license.Append("<mac>" + mac + "</mac>"); }
			license.Append("</player_macs>");

			license.Append("<features>");
			// Features are written in the dictionary's enumeration order, unlike the hash, which
			// sorts the keys first.
			foreach (string key in Features.Keys)
			{ license.Append("<feature key=\"" + key + "\" value=\"" + Features[key] + "\"/>"); }
			license.Append("</features>");

			license.Append("</license>");
			license.Append("</Exam2>");

			return license.ToString();
		}
		#endregion


		// ======================================================================
		// Public Static Methods
		// ======================================================================
		#region Public Static Methods
		public static string GenerateSHA1Sum(OMSLicenseV2 license)
		{
			// Created comes from the base record and is the first field hashed after the fixed
			// prefix.
			if (license == null) { throw new ArgumentNullException("license"); }
			// The field order, the separators and the date formats together make up the hashed
			// text, so reordering fields or renaming an enum member changes every sum. Notes,
			// CustomerId, GeneratedBy, IssuedTo, SwVersion and SHA1Sum are not included, so
			// editing them leaves the sum unchanged.
			StringBuilder license_string = new StringBuilder();
			license_string.Append("OMS License v2|");
			license_string.Append(license.Created.ToString("yyyy/MM/dd HH:mm:ss"));
			license_string.Append("|");
			license_string.Append(license.IssuedDate.ToString("yyyy/MM/dd HH:mm:ss"));
			license_string.Append("|");
			license_string.Append(license.SwSerialNo.ToUpper());
			license_string.Append("|");
			license_string.Append(license.HwSerialNo.ToUpper());
			license_string.Append("|");
			license_string.Append(OMS_OEMIDHelper.ToString(license.OemId));
			license_string.Append("|");
			license_string.Append(OMSModelHelper.ToString(license.Model));
			license_string.Append("|");
			if (license.Enabled)
			{ license_string.Append("True"); }
			else
			{ license_string.Append("False"); }
			license_string.Append("|");
			// Only the number of player MACs is hashed. Replacing one address with another keeps
			// the same sum, while adding or removing an address changes it.
			license_string.Append(license.PlayerMACs.Count.ToString());
			// Keys are sorted so dictionary order does not matter, and keys and values are
			// lowercased so "True" and "true" hash alike. For example, {mode/audio=True,
			// component/aes67=False} contributes "|component/aes67=false|mode/audio=true".
			List<string> features = license.Features.Keys.ToList<string>();
			features.Sort();
			foreach (string featureKey in features)
			{
				license_string.Append("|");
				license_string.Append(featureKey.ToLower());
				license_string.Append("=");
				license_string.Append(license.Features[featureKey].ToLower());
			}
			// The separator is added together with the date, so an unset expiry leaves no empty
			// field in the text.
			if (license.ExpiresDate > DateTime.MinValue)
			{ 
				license_string.Append("|");
				license_string.Append(license.ExpiresDate.ToString("yyyy/MM/dd HH:mm:ss")); }
			license_string.Append("|");
			license_string.Append(license.ExpiresDays.ToString());
			license_string.Append("|");
			license_string.Append(license.Condition.ToString());
			license_string.Append("|XYZ|Example Audio, Inc.");

			return HashSHA1.Sum(license_string.ToString());
		}
		public static LicenseCondition DetermineCondition_AtSever(OMSLicenseV2 license)
		{
			// Throws on null and otherwise returns OK for any license.
			if (license == null) { throw new ArgumentNullException("license"); }
			// Outside of the OEM/HW/SW IDs, any passed license can be valid.
			// If this license is expired, the server will set the condition itself.
			// This method is just a place holder for future needs.
			return LicenseCondition.OK;
		}
		public static LicenseCondition DetermineCondition_AtAgent(OMSLicenseV2 license)
		{
			// Throws on null and otherwise returns OK for any license, in the same way as the
			// server-side method.
			if (license == null) { throw new ArgumentNullException("license"); }
			// We cannot run all tests on the agent.
			// Any compare of Player MAC IDs will fail if the license if for non-OMS SW players.
			// Any compare of MACs will fail on player or web only SWs.
			// Any compare of the expires time can be off if the agent (server) clock is off.

			// This method is just a place holder for future needs.
			return LicenseCondition.OK;
		}
		/// <summary>
		/// Removes every character outside \w (letters, digits and underscore) and lowercases the
		/// rest, so "AA-BB-CC-DD-EE-FF" becomes "aabbccddeeff". Null or empty input gives "".
		/// Callers that need uppercase, such as SwSerialNo, convert the result again.
		/// </summary>
		public static string CleanMACAddress(string macAddress)
		{
			if (string.IsNullOrEmpty(macAddress))
			{ return ""; }

			return Regex.Replace(macAddress, @"[^\w]", "").ToLower();
		}
		public static List<PhysicalAddress> ListLocalMacAddresses()
		{
			// Collects the physical address of every adapter except loopback and tunnel types and
			// one specific address. Adapters are not filtered by their operational status.
			List<PhysicalAddress> listMacAddresses = new List<PhysicalAddress>();
			NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface adapter in adapters)
			{
				if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback)
				{ continue; }
				if (adapter.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
				{ continue; }
				// PhysicalAddress.ToString() yields uppercase hex with no separators, so the
				// OrdinalIgnoreCase comparison is what lets the lowercase literal match.
				if (adapter.GetPhysicalAddress().ToString().Equals("02004c4f4f50", StringComparison.OrdinalIgnoreCase))
				{ continue; }
				listMacAddresses.Add(adapter.GetPhysicalAddress());
			}
			return listMacAddresses;
		}
		#endregion
	}
}
