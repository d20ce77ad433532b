/*
 * Holds one year's entry of the Redeemed statistics. Month maps an integer month key to an integer
 * value, and this object is what DriverLicenseStatistics.Redeemed stores under each year key. The
 * setter ignores null, so Month starts as an empty dictionary and never becomes null after that.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Serialization;

using Alvotor.Utilities.ConfigurationSerializer;
using ElderaUtil_TheLib;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.Licensing
{
    // [YEAR] 
    //     [MONTH]
    [DataContract(Namespace = CommonConstants.NAMESPACE_2012, Name = "DriverLicenseStatistics_Redeemed_Year")]
    [RobustConfigurationContract(Namespace = CommonConstants.NAMESPACE_2012, Name = "DriverLicenseStatistics_Redeemed_Year")]
    public class DriverLicenseStatistics_Redeemed_Year
    {
        //
        // MEMBERS
        //
        private Dictionary<int, int> _month = new Dictionary<int, int>();


        //
        // PROPERTIES
        //
        [DataMember]
        [RobustConfigurationMember]
        public Dictionary<int, int> Month
        {
            get { return _month; }
            set { if (value != null) _month = value; }
        }


        //
        // METHODS
        //
        public DriverLicenseStatistics_Redeemed_Year()
            : base()
        {
        }
    }
}
