/*
 * Holds a serializable license record for one device and decides whether that license can be used.
 * The data members carry identity, two MAC address sets, a key/value feature map and expiry
 * settings. Typed feature properties store booleans and integers as strings inside the feature
 * map. GenerateMD5Sum builds one string from selected members and hashes it.
 * DetermineCondition_AtSever checks only the enabled flag and expiry. DetermineCondition_AtAgent
 * adds a hardware check that needs a local MAC address in MACAddresses, and CleanMACAddress
 * normalises both sides so they compare equal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using Alvotor.Utilities.ConfigurationSerializer;
using Alvotor.Utilities.Cryptography;
using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.Licensing
{
    /// <summary>
    /// Serialized as a data contract. Created, LastEditedOn and LastEditedBy come from
    /// BaseRecordCE, and the hash and the relative expiry check read them.
    /// </summary>
    [DataContract(Name = "OMSLicense", Namespace = "http://www.alvotor.com/ams/2012")]
    [RobustConfigurationContract(Name = "OMSLicense", Namespace = "http://www.alvotor.com/ams/2012")]
    public class OMSLicense : BaseRecordCE
    {
        #region Public constants

        /// <summary>
        /// Keys into Features for the boolean feature properties below, whose values are stored as
        /// the strings "True" or "False".
        /// </summary>
        public static string FEATURE_KEY_COMPONENT_SERVER  = "component/server";
        public static string FEATURE_KEY_COMPONENT_PLAYER  = "component/player";

        public static string FEATURE_KEY_MODE_AUDIO    = "mode/audio";

        /// <summary>
        /// Key for the storage limit, held in Features as a decimal integer string. Reading it
        /// gives 0 when the key is missing or its text does not parse.
        /// </summary>
        public static string FEATURE_KEY_STORAGE_GBLIMIT    = "storage/gblimit";

        #endregion

        #region Private vriables

        /// <summary>
        /// String fields start as "" and their setters ignore null, so they stay non-null.
        /// GenerateMD5Sum relies on this when it calls ToUpper on HwSerialNo and ModelId without a
        /// null check.
        /// </summary>
        private string                              _hwSerialNo   = "";
        private string                              _swVersion    = "";
        private string                              _modelId      = "";
        /// <summary>
        /// Keys are cleaned MAC strings, lowercase with separators stripped. The Add methods always
        /// store true as the value, and nothing here reads it, so only the presence of a key
        /// matters.
        /// </summary>
        private Dictionary<string, bool>            _macAddresses = new Dictionary<string, bool>();
        private Dictionary<string, bool>            _playerMACs   = new Dictionary<string, bool>();
        private Dictionary<string, string>          _features     = new Dictionary<string, string>();
        private string                              _notes        = "";
        private string                              _customerId   = "";
        private string                              _generatedBy  = "";
        /// <summary>
        /// Defaults to construction time. Neither expiry check reads it: relative expiry is
        /// measured from the base Created value instead.
        /// </summary>
        private DateTime                            _issuedDate   = DateTime.Now;
        private string                              _issuedTo     = "";
        /// <summary>
        /// DateTime.MinValue means there is no fixed expiry date. Likewise, an _expiresDays value
        /// of 0 or less turns off relative expiry.
        /// </summary>
        private DateTime                            _expiresDate  = DateTime.MinValue;
        /// <summary>
        /// Defaults to false, so a freshly constructed license reports Disabled from the server
        /// check until Enabled is set.
        /// </summary>
        private bool                                _enabled      = false;
        private int                                 _expiresDays  = 0;
        private string                              _md5sum       = "";
        private LicenseCondition                    _condition    = LicenseCondition.OK;

        #endregion

        #region Constructor

        public OMSLicense()
            : base()
        {
        }

        #endregion

        #region ToString Override

        /// <summary>
        /// Gives the serial number and the condition name separated by a space, for example "SN42
        /// Disabled".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(HwSerialNo);
            sb.Append(" ");
            sb.Append(Condition);

            return sb.ToString();
        }

        #endregion

        #region Public Properties

        [DataMember]
        [RobustConfigurationMember]
        public string HwSerialNo
        {
            get
            {
                return _hwSerialNo;
            }
            set
            {
                // Assigning null is ignored and the previous value is kept.
                if (value != null)
                {
                    _hwSerialNo = value;
                }
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public string SwVersion
        {
            get
            {
                return _swVersion;
            }
            set
            {
                if (value != null)
                {
                    _swVersion = value;
                }
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public string ModelId
        {
            get
            {
                return _modelId;
            }
            set
            {
                if (value != null)
                {
                    _modelId = value;
                }
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public bool Enabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
            }
        }

        #region MAC Addresses

        /// <summary>
        /// A dictionary assigned here is used as given, and its keys are not cleaned. Keys must
        /// already be lowercase with no separators, or DetermineCondition_AtAgent will never match
        /// them.
        /// </summary>
        [DataMember]
        [RobustConfigurationMember]
        public Dictionary<string, bool> MACAddresses
        {
            get
            {
                return _macAddresses;
            }
            set
            {
                if (value != null)
                {
                    _macAddresses = value;
                }
            }
        }
        /// <summary>
        /// Normalises the address first, so "00-1A-2B-3C-4D-5E" is stored as "001a2b3c4d5e". Adding
        /// a key that is already present does nothing.
        /// </summary>
        public void AddMACAddress(string macAddress)
        {
            string                          mac;

            mac = CleanMACAddress(macAddress);
            if (string.IsNullOrEmpty(mac) == true)
            {
                return;
            }
            // Rejects any cleaned string that is not 12 characters long, the length of six bytes
            // written as hex. For example, "00:1A:2B" becomes "001a2b" (6 characters) and is
            // dropped without any error.
            if (mac.Length != 12)
            {
                return;
            }

            // Locks the current dictionary instance so concurrent Add and Remove calls on this
            // license do not corrupt it.
            lock (_macAddresses)
            {
                if (_macAddresses.ContainsKey(mac) == false)
                {
                    _macAddresses.Add(mac, true);
                }
            }
        }
        /// <summary>
        /// Cleans the address the same way as AddMACAddress but does not check its length. Removing
        /// an absent address is a no-op.
        /// </summary>
        public void RemoveMACAddress(string macAddress)
        {
            string                          mac;

            mac = CleanMACAddress(macAddress);
            if (string.IsNullOrEmpty(mac) == true)
            {
                return;
            }

            lock (_macAddresses)
            {
                if (_macAddresses.ContainsKey(mac) == true)
                {
                    _macAddresses.Remove(mac);
                }
            }
        }

        #endregion
 
        #region Player MAC Addresses

        /// <summary>
        /// A second address set with the same normalisation rules. Neither condition check nor
        /// GenerateMD5Sum reads it.
        /// </summary>
        [DataMember]
        [RobustConfigurationMember]
        public Dictionary<string, bool> PlayerMACs
        {
            get
            {
                return _playerMACs;
            }
            set
            {
                if (value != null)
                {
                    _playerMACs = value;
                }
            }
        }
        /// <summary>
        /// Same cleaning and 12-character rule as AddMACAddress, applied to the player set.
        /// </summary>
        public void AddPlayerMACAddress(string macAddress)
        {
            string                          mac;

            mac = CleanMACAddress(macAddress);
            if (string.IsNullOrEmpty(mac) == true)
            {
                return;
            }
            if (mac.Length != 12)
            {
                return;
            }

            lock (_playerMACs)
            {
                if (_playerMACs.ContainsKey(mac) == false)
                {
                    _playerMACs.Add(mac, true);
                }
            }
        }
        public void RemovePlayerMACAddress(string macAddress)
        {
            string                          mac;

            mac = CleanMACAddress(macAddress);
            if (string.IsNullOrEmpty(mac) == true)
            {
                return;
            }

            lock (_playerMACs)
            {
                if (_playerMACs.ContainsKey(mac) == true)
                {
                    _playerMACs.Remove(mac);
                }
            }
        }

        #endregion

        #region Features

        [DataMember]
        [RobustConfigurationMember]
        public Dictionary<string, string> Features
        {
            get
            {
                return _features;
            }
            set
            {
                if (value != null)
                {
                    _features = value;
                }
            }
        }
        /// <summary>
        /// Works as an upsert, where an empty or null value means delete. For example,
        /// AddFeature("mode/audio", "") removes an existing entry, and it adds nothing when the key
        /// is absent. An empty or null id is ignored.
        /// </summary>
        public void AddFeature(string id, string value)
        {
            if (string.IsNullOrEmpty(id) == true)
            {
                return;
            }

            lock (_features)
            {
                if (_features.ContainsKey(id) == true)
                {
                    if (string.IsNullOrEmpty(value) == true)
                    {
                        _features.Remove(id);
                    }
                    else
                    {
                        _features[id] = value;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(value) == false)
                    {
                        _features.Add(id, value);
                    }
                }
            }
        }
        public void RemoveFeature(string id)
        {
            if (string.IsNullOrEmpty(id) == true)
            {
                return;
            }

            lock (_features)
            {
                if (_features.ContainsKey(id) == true)
                {
                    _features.Remove(id);
                }
            }
        }

        /// <summary>
        /// Returns false for an empty key, a missing key, or text that Boolean.Parse rejects.
        /// Boolean.Parse accepts "true" or "FALSE" in any case with surrounding whitespace. Text
        /// such as "1" or "yes" throws, the catch swallows the exception, and the result is false.
        /// </summary>
        protected bool Feature_GetBooleanValue(string key)
        {
            string                          value;

            if (string.IsNullOrEmpty(key) == true)
            {
                return false;
            }

            lock (_features)
            {
                if (_features.ContainsKey(key) == true)
                {
                    value = _features[key];
                    try
                    {
                        return Boolean.Parse(value);
                    }
                    catch
                    {

                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Stores value.ToString(), which is "True" or "False", so Feature_GetBooleanValue can
        /// always parse it back.
        /// </summary>
        protected void Feature_SetBooleanValue(string key, bool value)
        {
            if (string.IsNullOrEmpty(key) == true)
            {
                return;
            }

            lock (_features)
            {
                if (_features.ContainsKey(key) == true)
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
        /// The three boolean feature properties are thin wrappers that read and write one Features
        /// entry each. Features is serialized, but these wrapper properties are not.
        /// </summary>
        public bool Feature_HasComponent_Server
        {
            get
            {
                return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_SERVER);
            }
            set
            {
                Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_SERVER, value);
            }
        }

        public bool Feature_HasComponent_Player
        {
            get
            {
                return Feature_GetBooleanValue(FEATURE_KEY_COMPONENT_PLAYER);
            }
            set
            {
                Feature_SetBooleanValue(FEATURE_KEY_COMPONENT_PLAYER, value);
            }
        }

        public bool Feature_HasMode_Audio
        {
            get
            {
                return Feature_GetBooleanValue(FEATURE_KEY_MODE_AUDIO);
            }
            set
            {
                Feature_SetBooleanValue(FEATURE_KEY_MODE_AUDIO, value);
            }
        }

        /// <summary>
        /// Parses the stored text with Int32.Parse. "500" gives 500. "abc", "1.5" or a value beyond
        /// the Int32 range throws, the catch swallows the exception, and defaultValue is returned,
        /// as it is for an empty or missing key.
        /// </summary>
        protected int Feature_GetIntegerValue(string key, int defaultValue = 0)
        {
            string                          value;

            if (string.IsNullOrEmpty(key) == true)
            {
                return defaultValue;
            }

            lock (_features)
            {
                if (_features.ContainsKey(key) == true)
                {
                    value = _features[key];
                    try
                    {
                        return Int32.Parse(value);
                    }
                    catch
                    {

                    }
                }

                return defaultValue;
            }
        }
        /// <summary>
        /// Writes the integer's ToString() form, so a value set here always reads back unchanged
        /// through Feature_GetIntegerValue.
        /// </summary>
        protected void Feature_SetIntegerValue(string key, int value)
        {
            if (string.IsNullOrEmpty(key) == true)
            {
                return;
            }

            lock (_features)
            {
                if (_features.ContainsKey(key) == true)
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
        /// Returns 0 when the limit is missing or unparsable.
        /// </summary>
        public int Feature_StorageLimit_GB
        {
            get
            {
                return Feature_GetIntegerValue(FEATURE_KEY_STORAGE_GBLIMIT, 0);
            }
            set
            {
                Feature_SetIntegerValue(FEATURE_KEY_STORAGE_GBLIMIT, value);
            }
        }

        #endregion

        [DataMember]
        [RobustConfigurationMember]
        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                if (value != null)
                {
                    _notes = value;
                }
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public string CustomerId
        {
            get
            {
                return _customerId;
            }
            set
            {
                if (value != null)
                {
                    _customerId = value;
                }
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public string GeneratedBy
        {
            get
            {
                return _generatedBy;
            }
            set
            {
                if (value != null)
                {
                    _generatedBy = value;
                }
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public DateTime IssuedDate
        {
            get
            {
                return _issuedDate;
            }
            set
            {
                _issuedDate = value;
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public string IssuedTo
        {
            get
            {
                return _issuedTo;
            }
            set
            {
                if (value != null)
                {
                    _issuedTo = value;
                }
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public DateTime ExpiresDate
        {
            get
            {
                return _expiresDate;
            }
            set
            {
                _expiresDate = value;
            }
        }

        [DataMember]
        [RobustConfigurationMember]
        public int ExpiresDays
        {
            get
            {
                return _expiresDays;
            }
            set
            {
                _expiresDays = value;
            }
        }

        /// <summary>
        /// A stored hash value. Nothing here assigns it: GenerateMD5Sum only returns a hash, and
        /// its caller decides where to put it.
        /// </summary>
        [DataMember]
        [RobustConfigurationMember]
        public string Md5Sum
        {
            get
            {
                return _md5sum;
            }
            set
            {
                if (value != null)
                {
                    _md5sum = value;
                }
            }
        }

        /// <summary>
        /// A stored condition that is serialized and included in the hash.
        /// DetermineCondition_AtAgent returns it directly whenever it is not OK.
        /// </summary>
        [DataMember]
        [RobustConfigurationMember]
        public LicenseCondition Condition
        {
            get
            {
                return _condition;
            }
            set
            {
                _condition = value;
            }
        }

        #endregion

        #region Public Utilities

        /// <summary>
        /// Concatenates selected members in a fixed order and passes the string to HashMD5.Sum.
        /// Changing any of these members changes the result. SwVersion, PlayerMACs, Notes,
        /// CustomerId, GeneratedBy, IssuedDate, IssuedTo and Md5Sum are not included, so editing
        /// them leaves the sum the same.
        /// </summary>
        public static string GenerateMD5Sum(OMSLicense license)
        {
            StringBuilder                   sb;

            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            sb = new StringBuilder();

            // Dates are written with the custom pattern given here rather than a culture default,
            // so equal dates produce equal text in the hash input.
            sb.Append(license.Created.ToString("yyyy/MM/dd hh:mm:ss"));
            sb.Append(license.LastEditedOn.ToString("yyyy/MM/dd hh:mm:ss"));
            sb.Append(license.LastEditedBy.ToUpper());

            sb.Append(license.HwSerialNo.ToUpper());
            sb.Append(license.ModelId.ToUpper());

            // Writes the literal "True" or "False" so the text does not depend on how bool is
            // formatted.
            if (license.Enabled == true)
            {
                sb.Append("True");
            }
            else
            {
                sb.Append("False");
            }

            // Sorting the keys makes the hash independent of the dictionary's enumeration order.
            // Keys are lowercased, so "001A2B3C4D5E" and "001a2b3c4d5e" contribute the same text.
            List<string> keys = license.MACAddresses.Keys.ToList<string>();
            keys.Sort();
            foreach (string key in keys)
            {
                sb.Append(key.ToLower());
            }

            // Both feature keys and values are lowercased. A change only in letter case, such as
            // "True" to "true", therefore does not change the sum.
            keys = license.Features.Keys.ToList<string>();
            keys.Sort();
            foreach (string key in keys)
            {
                sb.Append(key.ToLower());
                sb.Append(license.Features[key].ToLower());
            }

            // Expiry fields and the condition's enum name come last. Reordering any Append call
            // changes every hash produced.
            sb.Append(license.ExpiresDate.ToString("yyyy/MM/dd hh:mm:ss"));
            sb.Append(license.ExpiresDays.ToString());
            sb.Append(license.Condition.ToString());

            return HashMD5.Sum(sb.ToString());
        }

        #region License Condition

        /// <summary>
        /// Checks run in order: disabled first, then relative expiry, then the fixed date. The
        /// first failing check decides the result. Both expiry rules use DateTime.Now, the local
        /// clock.
        /// </summary>
        public static LicenseCondition DetermineCondition_AtSever(OMSLicense license)
        {
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            if (license.Enabled == false)
            {
                return LicenseCondition.Disabled;
            }

            if (license.ExpiresDays > 0)
            {
                // Relative expiry is counted from the base Created value. For example, with
                // Created 40 days ago and ExpiresDays 30, Created+30 is 10 days in the past, so
                // the result is ExpiredByServer.
                if (license.Created.AddDays((double)license.ExpiresDays) < DateTime.Now)
                {
                    return LicenseCondition.ExpiredByServer;
                }
            }
            // A fixed date applies only when it was set above MinValue. Either expiry rule alone
            // is enough to expire the license.
            if (license.ExpiresDate > DateTime.MinValue)
            {
                if (license.ExpiresDate < DateTime.Now)
                {
                    return LicenseCondition.ExpiredByServer;
                }
            }

            return LicenseCondition.OK;
        }

        /// <summary>
        /// Layers a hardware check on top of the server rules. A stored non-OK Condition wins
        /// first, then any server-side failure, then the requirement that a MAC address of this
        /// machine appears in MACAddresses.
        /// </summary>
        public static LicenseCondition DetermineCondition_AtAgent(OMSLicense license)
        {
            List<string>                    localAddresses;
            bool                            found;
            string                          localMac;

            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            if (license.Condition != LicenseCondition.OK)
            {
                return license.Condition;
            }

            // Reuses the server rules, so a disabled or expired license is reported the same way
            // at both ends.
            LicenseCondition condition = OMSLicense.DetermineCondition_AtSever(license);
            if (condition != LicenseCondition.OK)
            {
                return condition;
            }

            // Local addresses go through CleanMACAddress so they match the lowercase keys stored
            // by AddMACAddress. PhysicalAddress.ToString gives uppercase hex with no separators,
            // for example "001A2B3C4D5E", which is cleaned to "001a2b3c4d5e".
            localAddresses = new List<string>();
            foreach (PhysicalAddress ph in ListLocalMacAddresses())
            {
                localMac = OMSLicense.CleanMACAddress(ph.ToString());
                if (string.IsNullOrEmpty(localMac) == false)
                {
                    localAddresses.Add(localMac);
                }
            }

            // One match among all local addresses is enough. Only MACAddresses is consulted, not
            // PlayerMACs.
            found = false;
            foreach (string lcMac in localAddresses)
            {
                if (license.MACAddresses.ContainsKey(lcMac) == true)
                {
                    found = true;
                }
            }

            // An empty MACAddresses set, or a machine with no qualifying interfaces, always ends
            // up here.
            if (found == false)
            {
                return LicenseCondition.IncorrectHardware;
            }

            return LicenseCondition.OK;
        }

        #endregion

        #region Hardware Ids

        /// <summary>
        /// Removes every character that is not a letter, digit or underscore, then lowercases the
        /// rest. For example, "00:1a:2B:3c:4D:5e" becomes "001a2b3c4d5e". Null or empty input
        /// returns "".
        /// </summary>
        public static string CleanMACAddress(string macAddress)
        {
            if (string.IsNullOrEmpty(macAddress) == true)
            {
                return "";
            }

            return System.Text.RegularExpressions.Regex.Replace(macAddress, @"[^\w]", "").ToLower();
        }

        /// <summary>
        /// Collects the physical address of each network interface except loopback and tunnel
        /// interfaces, skipping one specific address string. Interfaces that are down are still
        /// included.
        /// </summary>
        public static List<PhysicalAddress> ListLocalMacAddresses()
        {
            List<PhysicalAddress>           addresses;

            addresses = new List<PhysicalAddress>();

            foreach (var ethernetNetworkInterface in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces())
            {
                // The address comparison is ordinal and case-insensitive, so the excluded string
                // matches in upper or lower case.
                if (ethernetNetworkInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Loopback &&
                    ethernetNetworkInterface.NetworkInterfaceType != System.Net.NetworkInformation.NetworkInterfaceType.Tunnel &&
                    ethernetNetworkInterface.GetPhysicalAddress().ToString().Equals("02004c4f4f50", StringComparison.OrdinalIgnoreCase) == false)
                {
                    addresses.Add(ethernetNetworkInterface.GetPhysicalAddress());
                }
            }

            return addresses;
        }

        #endregion

        #endregion
    }
}
