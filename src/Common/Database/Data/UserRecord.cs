using System.Runtime.Serialization;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.Common.Database.Data
{
    /// <summary>
    /// The data contract for the base of the employee and customer records.
    /// </summary>
    [DataContract(Name = "UserRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class UserRecord : BaseRecordCE
    {
        #region Data members with private variables
        private long _id;
        private bool _enabled;
        #endregion

        #region Public required constructor
        /// <summary>
        /// Creates a user record with all fields initialized to the corresponding
        /// member's default values.
        /// </summary>
        public UserRecord()
        {
        }
        #endregion

        #region Data members
        /// <summary>
        /// The user's record id.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Whether the user's account is enabled.
        /// </summary>
        [DataMember]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
        #endregion
    }
}
