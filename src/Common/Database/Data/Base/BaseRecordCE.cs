using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Alvotor.Utilities.ConfigurationSerializer;

namespace EltaTo.FENVOZO.Common.Database.Data.Base
{
    /// <summary>
    /// The data contract for the base record for cloud enabled applications.
    /// </summary>
    [DataContract(Name = "BaseRecordCE", Namespace = "http://www.alvotor.com/ams/2012")]
    [RobustConfigurationContract(Name = "BaseRecordCE", Namespace = "http://www.alvotor.com/ams/2012")]
    public class BaseRecordCE
    {
        #region Data members
        /// <summary>
        /// The date and time stamp of when the data was first written to the database.
        /// </summary>
        [DataMember]
        [RobustConfigurationMember]
        public DateTime Created
        {
            get { return _created; }
            set
            {
                _created = value;
            }
        }

        /// <summary>
        /// The date and time stamp of when the data was last edited.
        /// </summary>
        [DataMember]
        [RobustConfigurationMember]
        public DateTime LastEditedOn
        {
            get { return _lastEditedOn; }
            set
            {
                _lastEditedOn = value;
            }
        }

        /// <summary>
        /// The last user who edited the information.
        /// </summary>
        [DataMember]
        [RobustConfigurationMember]
        public string LastEditedBy
        {
            get { return _lastEditedBy; }
            set
            {
                // Null, empty and whitespace-only values all end up as "". Otherwise the value is
                // trimmed and uppercased: " editor1 " becomes "EDITOR1".
                if (string.IsNullOrEmpty(value))
                    _lastEditedBy = "";
                else
                    _lastEditedBy = value.Trim().ToUpper();
            }
        }
        #endregion

        #region Data members with private variables
        // Use local variables for setter operations. Many Config file classes run their setter
        // operations on their own data, leading to transient states of their internal data
        // that will cause an exception if the transient state is not allowed by the setter.
        private DateTime _created = DateTime.Now;
        /// <summary>
        /// Both timestamps default to local time at construction, so they are set even if never
        /// assigned explicitly.
        /// </summary>
        private DateTime _lastEditedOn = DateTime.Now;
        /// <summary>
        /// This default bypasses the setter, so it is not uppercased, unlike every value that is
        /// assigned.
        /// </summary>
        private string _lastEditedBy = "Unknown";
        #endregion

        #region Public required constructor
        /// <summary>
        /// Creates a base config record with all fields initialized to the corresponding
        /// member's default values.
        /// </summary>
        public BaseRecordCE()
        {
        }
        #endregion
    }
}
