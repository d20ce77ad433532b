/*
 * Pairs a software key and a license type with an IP-address count, as a plain mutable object with
 * no validation. ToString gives the key followed by the count, e.g. ABCD-EFGH-JKLM-NPQR with 3
 * requests.
 */
using System.Linq;
using System.Text;

namespace EltaTo.FENVOZO.Licensing
{
    public class LicenseRequestHistorySuspiciousEntry
    {
        //
        // MEMBERS
        //
        private string _softwareKey         = "";
        private string _licenseType         = "";
        /// <summary>
        /// Starts at zero. Nothing here computes it, so the caller that builds the entry has to set
        /// it.
        /// </summary>
        private int _ipAddressCount         = 0;


        //
        // PROPERTIES
        //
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
        public int IPAddressCount
        {
            get { return _ipAddressCount; }
            set { _ipAddressCount = value; }
        }


        //
        // METHODS
        //
        public LicenseRequestHistorySuspiciousEntry()
        {
        }
        public override string ToString()
        {
            var output = new StringBuilder();
            output.Append(this.SoftwareKey);
            output.Append(" with ");
            output.Append(this.IPAddressCount);
            output.Append(" requests");
            return output.ToString();
        }
    }
}
