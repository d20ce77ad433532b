using System.Runtime.Serialization;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data.Base
{
    /// <summary>
    /// The base record for cloud enabled applications with a record id.
    /// </summary>
    [DataContract(Name = "BaseRecordCEI", Namespace = "http://www.alvotor.com/ams/2012")]
    public class BaseRecordCEI : BaseRecordCE
    {
        #region attributes

        private long _id;

        #endregion attributes

        #region properties

        /// <summary>
        /// The record id.
        /// </summary>
        [DataMember]
        public long Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        #endregion properties

        #region constructors

        public BaseRecordCEI()
        {
        } // constructor

        #endregion constructors
    } // BaseRecordCEI
}
