using System.Runtime.Serialization;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.Common.Database.Data
{
    /// <summary>
    /// The data contract for a change log record.
    /// </summary>
    [DataContract(Name = "ChangeLogRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ChangeLogRecord : BaseRecordCE
    {
        #region Data members with private variables
        private long _id;
        #endregion

        #region Public required constructor
        /// <summary>
        /// Creates a change log record with all fields initialized to the corresponding
        /// member's default values.
        /// </summary>
        public ChangeLogRecord()
        {
        }
        #endregion

        #region Data members
        /// <summary>
        /// The change id.
        /// </summary>
        [DataMember]
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }
        #endregion
    }
}
