/*
 * Serialized record that links a disc to a participant with an integer rank. The three values are
 * plain long and int fields exposed as properties with no validation, so zero, negative or
 * duplicate values are stored unchanged.
 */
using System.Runtime.Serialization;
using System.Text;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "ActorInL1DiscRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ActorInL1DiscRecord : BaseRecordCE
    {
        #region attributes

        private long _discId;
        private long _participantId;
        private int _rank;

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

        [DataMember]
        public long ParticipantId
        {
            get
            {
                return _participantId;
            }
            set
            {
                _participantId = value;
            }
        }

        [DataMember]
        public int Rank
        {
            get
            {
                return _rank;
            }
            set
            {
                _rank = value;
            }
        }

        #endregion properties

        #region constructors

        /// <summary>
        /// Leaves DiscId, ParticipantId and Rank at zero for callers that set the properties
        /// afterwards.
        /// </summary>
        public ActorInL1DiscRecord()
        {
        } // constructor

        /// <summary>
        /// Assigns through the properties rather than the fields, in the order the arguments are
        /// given.
        /// </summary>
        public ActorInL1DiscRecord(long discId, long participantId, int rank)
        {
            DiscId = discId;
            ParticipantId = participantId;
            Rank = rank;
        } // constructor

        #endregion constructors

        #region methods

        /// <summary>
        /// Shows only the rank, so links with the same rank but different disc or participant print
        /// identically, e.g. rank 2 gives "Actor (in disc): 2".
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("Actor (in disc): ");
            buf.Append(Rank);
            return buf.ToString();
        }

        #endregion methods
    } // ActorInL1DiscRecord
}
