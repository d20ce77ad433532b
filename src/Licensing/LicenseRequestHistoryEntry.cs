/*
 * Describes one license request as a plain mutable object: the software key, the license type, the
 * IP address, a status string and a creation time. The four-argument constructor fills the
 * descriptive fields but leaves Created at the local time of construction and Id at zero, so
 * whatever stores the entry has to supply Id.
 */
using System;
using System.Linq;
using System.Text;

namespace EltaTo.FENVOZO.Licensing
{
    public class LicenseRequestHistoryEntry
    {
        public const string LICENSE_TYPE_AMS         = "AMS License";
        public const string LICENSE_TYPE_OMS_V1      = "OMS License";
        public const string LICENSE_TYPE_SOFTWARE    = "Software";
        public const string LICENSE_TYPE_OMS_V2      = "OMS v2 License";


        //
        // MEMBERS
        //
        private long _id;
        /// <summary>
        /// Set to local time when the object is constructed, and neither constructor changes it.
        /// </summary>
        private DateTime _created               = DateTime.Now;
        private string _softwareKey             = "";
        private string _licenseType             = "";
        private string _ipAddress               = "";
        private string _status                  = "";


        //
        // PROPERTIES
        //
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }
        public string SoftwareKey
        {
            get { return _softwareKey; }
            set { _softwareKey = value; }
        }
        public string LicenseType
        {
            get { return _licenseType; }
            set { _licenseType = value; }
        }
        public string IPAddress
        {
            get { return _ipAddress; }
            set { _ipAddress = value; }
        }
        public string Status
        {
            get { return _status; }
            set { _status = value; }
        }


        //
        // METHODS
        //
        public LicenseRequestHistoryEntry()
        {
        }
        /// <summary>
        /// Values are stored exactly as passed, nulls included, because these setters have no null
        /// guard, unlike the ones on DriverLicense.
        /// </summary>
        public LicenseRequestHistoryEntry(string softwareKey, string licenseType, string ipAddress, string status)
        {
            this.SoftwareKey = softwareKey;
            this.LicenseType = licenseType;
            this.IPAddress = ipAddress;
            this.Status = status;
        }
        /// <summary>
        /// Reads as KEY from IP on DATE, and the date uses the current culture's default DateTime
        /// format.
        /// </summary>
        public override string ToString()
        {
            var output = new StringBuilder();
            output.Append(this.SoftwareKey);
            output.Append(" from ");
            output.Append(this.IPAddress);
            output.Append(" on ");
            output.Append(this.Created);
            return output.ToString();
        }
    }
}
