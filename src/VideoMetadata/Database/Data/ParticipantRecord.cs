using System.Runtime.Serialization;

using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// A named participant, such as an actor or a director.
    /// </summary>
    [DataContract(Name = "ParticipantRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ParticipantRecord : BaseRecordCEVI
    {
        #region attributes

        private string _name = "";

        #endregion attributes

        #region properties

        /// <summary>
        /// Get / set the name.
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Null or empty becomes an empty string; other names are trimmed.
                if (string.IsNullOrEmpty(value))
                {
                    _name = "";
                }
                else
                {
                    _name = value.Trim();
                }
            }
        }

        #endregion properties

        #region constructors

        public ParticipantRecord()
        {
        } // constructor

        #endregion constructors

        #region methods

        /// <summary>
        /// Two participants are equal when they have the same id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ParticipantRecord)
            {
                return ((ParticipantRecord)obj).Id == Id;
            }
            return false;
        }

        /// <summary>
        /// The hash comes from the id, so equal participants hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        #endregion methods
    } // ParticipantRecord
}
