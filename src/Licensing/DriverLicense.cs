/*
 * Holds one driver license record as a serializable data contract, along with the static helpers
 * that work on it. Two SHA1 checksums are built from fixed secret strings plus the license's
 * product name and MAC address, and the driver-direction checksum also uses the software key.
 * Other helpers work out a server-side condition from the enabled flag and the expiry fields,
 * generate a random software key of four groups, and normalize keys and MAC addresses. Callers
 * compute SHA1sum and Condition with these helpers and store them in the properties, because
 * nothing in the class sets them by itself.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using System.Security.Cryptography;

using Alvotor.Utilities.ConfigurationSerializer;
using Alvotor.Utilities.Extensions;
using Alvotor.Utilities.Cryptography;
using ElderaUtil_TheLib;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.Licensing
{
    [DataContract(Namespace = CommonConstants.NAMESPACE_2012, Name = "DriverLicense")]
    [RobustConfigurationContract(Namespace = CommonConstants.NAMESPACE_2012, Name = "DriverLicense")]
    public class DriverLicense : BaseRecordCE
    {
        /// <summary>
        /// This text is folded into both checksums, so changing it changes every value either
        /// Generate method produces.
        /// </summary>
        public const string COPYRIGHT          = "Copyright 2015 Example Widgets, Inc. All rights reserved worldwide.";
        /// <summary>
        /// Used only in the server-to-driver checksum, as the last part of the hashed string.
        /// </summary>
        public const string SECRET_COMMON      = "<SECRET_COMMON>";
        /// <summary>
        /// Used only in the driver-to-server checksum, as the second colon-separated part.
        /// </summary>
        public const string SECRET_DRIVER      = "<SECRET_DRIVER>";
        /// <summary>
        /// Used only in the server-to-driver checksum, as the first part of the hashed string.
        /// </summary>
        public const string SECRET_SERVER      = "<SECRET_SERVER>";
        /// <summary>
        /// ProductName feeds both checksums, so if one of these strings is stored there, its exact
        /// case and punctuation matter.
        /// </summary>
        public const string PRODUCT_FIRETV_TYPE1 = "FireTV One-Way Driver";
        public const string PRODUCT_FIRETV_TYPE2 = "FireTV Two-Way Driver (Feedback)";
        public const string PRODUCT_FIRETV_TYPE3 = "FireTV Two-Way Driver (Browsing)";

        //
        // MEMBERS
        //
        private string _softwareKey                          = "";
        private string _productName                          = "";
        private bool _enabled                                = false;
        private string _macAddress                           = "";
        /// <summary>
        /// Stays at MinValue until it is set. DetermineCondition_AtSever adds ExpiresDays to this
        /// value, so a day-limited license with no redeemed date counts from year 1 and comes out
        /// as expired.
        /// </summary>
        private DateTime _redeemedDate                       = DateTime.MinValue;
        private string _notes                                = "";
        private string _customerId                           = "";
        private string _generatedBy                          = "";
        /// <summary>
        /// Defaults to the local time at which the object is constructed.
        /// </summary>
        private DateTime _issuedDate                         = DateTime.Now;
        private string _issuedTo                             = "";
        /// <summary>
        /// MinValue means there is no fixed expiry date, and DetermineCondition_AtSever checks this
        /// date only when it is later than MinValue.
        /// </summary>
        private DateTime _expiresDate                        = DateTime.MinValue;
        /// <summary>
        /// Zero or a negative value means there is no day-count limit. A positive value is counted
        /// forward from RedeemedDate.
        /// </summary>
        private int _expiresDays                             = 0;
        /// <summary>
        /// Empty until a caller stores a checksum here.
        /// </summary>
        private string _sha1sum                              = "";
        /// <summary>
        /// Starts as OK and changes only when a caller assigns it, for example from
        /// DetermineCondition_AtSever.
        /// </summary>
        private LicenseCondition _condition                  = LicenseCondition.OK;



        //
        // PROPERTIES
        //
        [DataMember]
        [RobustConfigurationMember]
        public string SoftwareKey
        {
            get { return _softwareKey; }
            // Null assignments are ignored and the previous value is kept. The same guard is on
            // every string setter here, so these properties never hold null.
            set { if (value != null) _softwareKey = value; }
        }
        [DataMember]
        [RobustConfigurationMember]
        public string ProductName
        {
            get { return _productName; }
            set { if (value != null) _productName = value; }
        }
        [DataMember]
        [RobustConfigurationMember]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        [DataMember]
        [RobustConfigurationMember]
        public string MACAddress
        {
            get { return _macAddress; }
            set { if (value != null) _macAddress = value; }
        }
        [DataMember]
        [RobustConfigurationMember]
        public DateTime RedeemedDate
        {
            get { return _redeemedDate; }
            set { _redeemedDate = value; }
        }
        [DataMember]
        [RobustConfigurationMember]
        public string Notes
        {
            get { return _notes; }
            set { if (value != null) _notes = value; }
        }
        [DataMember]
        [RobustConfigurationMember]
        public string CustomerId
        {
            get { return _customerId; }
            set { if (value != null) _customerId = value; }
        }
        [DataMember]
        [RobustConfigurationMember]
        public string GeneratedBy
        {
            get { return _generatedBy; }
            set { if (value != null) _generatedBy = value; }
        }

        [DataMember]
        [RobustConfigurationMember]
        public DateTime IssuedDate
        {
            get { return _issuedDate; }
            set { _issuedDate = value; }
        }
        [DataMember]
        [RobustConfigurationMember]
        public string IssuedTo
        {
            get { return _issuedTo; }
            set { if (value != null) _issuedTo = value; }
        }

        [DataMember]
        [RobustConfigurationMember]
        public DateTime ExpiresDate
        {
            get { return _expiresDate; }
            set { _expiresDate = value; }
        }
        [DataMember]
        [RobustConfigurationMember]
        public int ExpiresDays
        {
            get { return _expiresDays; }
            set { _expiresDays = value; }
        }

        // Calculated field
        [DataMember]
        [RobustConfigurationMember]
        public string SHA1sum
        {
            get { return _sha1sum; }
            set { if (value != null) _sha1sum = value; }
        }

        // Calculated field
        [DataMember]
        [RobustConfigurationMember]
        public LicenseCondition Condition
        {
            get { return _condition; }
            set { _condition = value; }
        }


        //
        // METHODS
        //
        public DriverLicense()
            : base()
        {
        }
        /// <summary>
        /// Gives the software key and the condition name separated by one space, e.g.
        /// ABCD-EFGH-JKLM-NPQR OK.
        /// </summary>
        public override string ToString()
        {
            var output = new StringBuilder();

            output.Append(this.SoftwareKey);
            output.Append(" ");
            output.Append(this.Condition);
            
            return output.ToString();
        }



        /// <summary>
        ///       Generate ServerToDriver SHA1 Checksum
        /// </summary>
        public static string GenerateSHA1Sum_ServerToDriver(DriverLicense license)
        {
            // A null license throws. If the product name, or the MAC address after cleaning, is
            // rejected by IsNullOrReallyEmpty, the method returns an empty string instead of a
            // hash, so callers must treat an empty result as no checksum.
            if (license == null)
                throw new ArgumentNullException("license");

            var buffer = new StringBuilder();

            if (license.ProductName.IsNullOrReallyEmpty())
                return "";
            if (CleanMACAddress(license.MACAddress).IsNullOrReallyEmpty())
                return "";

            buffer.Append(SECRET_SERVER);
            buffer.Append(" - ");
            buffer.Append(license.ProductName);
            buffer.Append(" - ");
            buffer.Append(CleanMACAddress(license.MACAddress));
            buffer.Append(" - ");
            buffer.Append(COPYRIGHT);
            buffer.Append(" - ");
            buffer.Append(SECRET_COMMON);

            var hasher = new Hasher(CryptographicHashFunction.SHA1);
            // Lowercasing makes the result lowercase whatever case Hasher returns, so comparisons
            // against stored checksums can be exact.
            return hasher.Hash(buffer.ToString()).ToLower();
        }



        /// <summary>
        ///       Generate DriverToServer SHA1 Checksum
        /// </summary>
        public static string GenerateSHA1Sum_DriverToServer(string productName, string macAddress, string softwareKey)
        {
            var buffer = new StringBuilder();

            if (softwareKey.IsNullOrReallyEmpty() == false)
                buffer.Append(softwareKey);
            buffer.Append(":");
            buffer.Append(SECRET_DRIVER);
            buffer.Append(":");
            if (macAddress.IsNullOrReallyEmpty() == false)
                buffer.Append(macAddress);
            buffer.Append(":");
            if (productName.IsNullOrReallyEmpty() == false)
                buffer.Append(productName);
            buffer.Append(":");
            buffer.Append(COPYRIGHT);

            var hasher = new Hasher(CryptographicHashFunction.SHA1);
            return hasher.Hash(buffer.ToString()).ToLower();
        }


        /// <summary>
        ///       Determine Condition - AT SERVER ONLY
        /// </summary>
        public static LicenseCondition DetermineCondition_AtSever(DriverLicense license)
        {
            // The checks run in order and the first match wins. A license that is both disabled
            // and expired therefore reports Disabled.
            if (license == null)
                throw new ArgumentNullException("license");

            if (license.Enabled == false)
                return LicenseCondition.Disabled;

            if (license.ExpiresDays > 0)
            {
                // The deadline is RedeemedDate plus ExpiresDays whole days. With ExpiresDays 30,
                // the license turns ExpiredByServer once local now is more than 30 days past
                // redemption.
                var calculatedExpiresDate = license.RedeemedDate.AddDays(license.ExpiresDays);
                if (calculatedExpiresDate < DateTime.Now)
                    return LicenseCondition.ExpiredByServer;
            }
            
            // The fixed ExpiresDate is checked on its own, so when both limits are set, whichever
            // passes first expires the license. Both comparisons use local DateTime.Now, so stored
            // dates need to be in local time too.
            if (license.ExpiresDate > DateTime.MinValue)
                if (license.ExpiresDate < DateTime.Now)
                    return LicenseCondition.ExpiredByServer;

            return LicenseCondition.OK;
        }



        /// <summary>
        ///       Generate a Software Key
        /// </summary>
        public static string GenerateSoftwareKey(string prefix)
        {
            // Builds four groups of four characters joined by hyphens, 19 characters in all. The
            // first characters of the trimmed prefix, up to four, fill the first group as given,
            // with no filtering or case change, and any position the prefix does not reach is
            // random. For example, prefix ab gives ab plus two random characters, then three
            // random groups. Prefix characters after the fourth are dropped.
            var key = new StringBuilder();

            // A null or empty prefix becomes an empty string so the Length checks below can run. A
            // whitespace-only prefix also trims to empty.
            if (String.IsNullOrEmpty(prefix) == true)
                prefix = "";
            else
                prefix = prefix.Trim();

            // One generator instance supplies every random character of the key.
            var fac = new CryptoRandom();
            
            if (prefix.Length > 0)
                key.Append(prefix.Substring(0, 1));
            else
                key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            
            if (prefix.Length > 1)
                key.Append(prefix.Substring(1, 1));
            else
                key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            
            if (prefix.Length > 2)
                key.Append(prefix.Substring(2, 1));
            else
                key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            
            if (prefix.Length > 3)
                key.Append(prefix.Substring(3, 1));
            else
                key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            

            key.Append("-");
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));


            key.Append("-");
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));


            key.Append("-");
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));
            key.Append(GetSerialNumberCharacter(fac.Next(0, 28)));

            
            return key.ToString();
        }

        /// <summary>
        /// Turns bytes from RNGCryptoServiceProvider into integers in the range from minValue up to
        /// but not including maxValue.
        /// </summary>
        private sealed class CryptoRandom
        {
            private readonly RandomNumberGenerator _generator = new RNGCryptoServiceProvider();

            public int Next(int minValue, int maxValue)
            {
                var bytes = new byte[4];
                _generator.GetBytes(bytes);
                // Four random bytes are read as an unsigned int and reduced modulo the range
                // width. Next(0, 28) takes value % 28, giving 0 to 27.
                var range = (uint)(maxValue - minValue);
                return minValue + (int)(BitConverter.ToUInt32(bytes, 0) % range);
            }
        }

        /// <summary>
        /// Maps an index to one key character: digits 0 to 9 for indexes 0 to 9, then letters A to
        /// Y with B, D, I, L, O and S left out for indexes 10 to 28. Any other index yields an
        /// empty string.
        /// </summary>
        private static string GetSerialNumberCharacter(int index)
        {
            switch(index)
            {
                case 0:  return "0";
                case 1:  return "1";
                case 2:  return "2";
                case 3:  return "3";
                case 4:  return "4";
                case 5:  return "5";
                case 6:  return "6";
                case 7:  return "7";
                case 8:  return "8";
                case 9:  return "9";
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
                default: return "";
            }
        }



        /// <summary>
        ///      Clean the Software Key as best as possible 
        /// </summary>
        public static string CleanSoftwareKey(string softwareKey)
        {
            // Null or empty input returns an empty string, without the mask hyphens.
            if (String.IsNullOrEmpty(softwareKey) == true)
                return "";

            // The first pass drops everything that is not a word character. After upper-casing,
            // the second pass removes underscores and any letters outside A-Z, leaving only 0-9
            // and A-Z.
            softwareKey = System.Text.RegularExpressions.Regex.Replace(softwareKey, @"[^\w]", "");
            softwareKey = softwareKey.ToUpper();

            softwareKey = System.Text.RegularExpressions.Regex.Replace(softwareKey, @"[^0-9A-Z]", "");
            softwareKey = softwareKey.SafeSubstring(0, 16, "");   // Truncates to 16


            // Re-maps back to mask
            var newkey = "";
            // Slices the key into four groups of four joined by hyphens, e.g.
            // abcd-efgh-jklm-npqr-xyz becomes ABCD-EFGH-JKLM-NPQR. The three hyphens are added
            // whatever the length, so every non-empty input yields them.
            newkey = newkey + softwareKey.SafeSubstring(0, 4, "") + "-";
            newkey = newkey + softwareKey.SafeSubstring(4, 4, "") + "-";
            newkey = newkey + softwareKey.SafeSubstring(8, 4, "") + "-";
            newkey = newkey + softwareKey.SafeSubstring(12, 4, "");

            return newkey;
        }



        /// <summary>
        ///      Clean the MAC Address as best as possible 
        /// </summary>
        public static string CleanMACAddress(string macAddress)
        {
            // Strips every character that is not a hex digit and lowercases the rest, so
            // 00-1A-2B-3C-4D-5E becomes 001a2b3c4d5e. The length of the result is not checked.
            if (String.IsNullOrEmpty(macAddress) == true)
                return "";

            return System.Text.RegularExpressions.Regex.Replace(macAddress, "[^0-9a-fA-F]", "").ToLower();
        }
    }
}
