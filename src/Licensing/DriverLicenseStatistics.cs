/*
 * Carries redemption counts as a serializable data contract. Redeemed maps an integer year key to
 * a DriverLicenseStatistics_Redeemed_Year, which in turn maps a month key to an integer. Nothing
 * here fills the maps, so a caller has to add the entries. The setter ignores null, so Redeemed
 * starts empty and never becomes null.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Runtime.Serialization;

using Alvotor.Utilities.ConfigurationSerializer;
using ElderaUtil_TheLib;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.Licensing
{
    [DataContract(Namespace = CommonConstants.NAMESPACE_2012, Name = "DriverLicenseStatistics")]
    [RobustConfigurationContract(Namespace = CommonConstants.NAMESPACE_2012, Name = "DriverLicenseStatistics")]
    public class DriverLicenseStatistics
    {
        //
        // MEMBERS
        //
        private Dictionary<int, DriverLicenseStatistics_Redeemed_Year> _redeemed = new Dictionary<int, DriverLicenseStatistics_Redeemed_Year>();


        //
        // PROPERTIES
        //
        [DataMember]
        [RobustConfigurationMember]
        public Dictionary<int, DriverLicenseStatistics_Redeemed_Year> Redeemed
        {
            get { return _redeemed; }
            set { if (value != null) _redeemed = value; }
        }


        //
        // METHODS
        //
        public DriverLicenseStatistics()
            : base()
        {
        }
    }
}
