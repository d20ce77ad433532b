/*
 * Serialized identifier record for a disc. It adds a DiscId, stored as given, to the Kind and the
 * other identifier fields inherited from BaseIDRecord.
 */
using System.Runtime.Serialization;
using System.Text;

using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "L1DiscIDRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class L1DiscIDRecord : BaseIDRecord
    {
        #region attributes

        private long _discId;

        #endregion attributes

        #region properties

        [DataMember]
        public long DiscId
        {
            get
            {
                return _discId;
            }
            set
            {
                _discId = value;
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Prints only the inherited Kind, not the identifier or DiscId.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("L1DiscID: ");
            buf.Append(Kind);
            return buf.ToString();
        }

        #endregion methods

        #region constructors

        /// <summary>
        /// Leaves DiscId at zero; the inherited fields keep their base defaults.
        /// </summary>
        public L1DiscIDRecord()
        {
        } // constructor

        #endregion constructors
    } // L1DiscIDRecord
} // EltaTo.FENVOZO.VideoMetadata.Database.Data
