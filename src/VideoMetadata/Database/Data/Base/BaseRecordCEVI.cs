using System.Runtime.Serialization;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data.Base
{
    /// <summary>
    /// The base record with a record id and the level to which its data has been verified.
    /// </summary>
    [DataContract(Name = "BaseRecordCEVI", Namespace = "http://www.alvotor.com/ams/2012")]
    public class BaseRecordCEVI : BaseRecordCEI
    {
        #region attributes

        private int _verifyLevel;

        #endregion attributes

        #region properties

        /// <summary>
        /// The level to which the data has been verified.
        /// </summary>
        [DataMember]
        public int VerifyLevel
        {
            get
            {
                return _verifyLevel;
            }
            set
            {
                _verifyLevel = value;
            }
        }

        #endregion properties

        #region constructors

        public BaseRecordCEVI()
        {
        } // constructor

        #endregion constructors
    } // BaseRecordCEVI
}
