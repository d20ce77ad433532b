/*
 * Serialized link from a disc to a genre with an integer rank. All three values are stored as
 * given, with no checks for zero, negative or duplicate ids.
 */
using System.Runtime.Serialization;
using System.Text;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "GenreInL1DiscRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class GenreInL1DiscRecord : BaseRecordCE
    {
        #region attributes

        private long _discId;
        private long _genreId;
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
        public long GenreId
        {
            get
            {
                return _genreId;
            }
            set
            {
                _genreId = value;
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
        /// Leaves DiscId, GenreId and Rank at zero for callers that fill them in afterwards.
        /// </summary>
        public GenreInL1DiscRecord()
        {
        } // constructor

        /// <summary>
        /// Assigns the disc id, genre id and rank through their properties in the order given.
        /// </summary>
        public GenreInL1DiscRecord(long discId, long genreId, int rank)
        {
            DiscId = discId;
            GenreId = genreId;
            Rank = rank;
        } // constructor

        #endregion constructors

        #region methods

        /// <summary>
        /// Prints only the rank, e.g. rank 1 yields "Genre (in disc): 1"; the ids are not shown.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("Genre (in disc): ");
            buf.Append(Rank);
            return buf.ToString();
        }

        #endregion methods
    } // GenreInL1DiscRecord
}
