/*
 * Serialized link from a program to a genre with an integer rank, stored without validation. It
 * mirrors the disc-genre link, except that the owning side is a program id.
 */
using System.Runtime.Serialization;
using System.Text;

using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "GenreInProgramRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class GenreInProgramRecord : BaseRecordCE
    {
        #region attributes

        private long _programId;
        private long _genreId;
        private int _rank;

        #endregion attributes

        #region properties

        [DataMember]
        public long ProgramId
        {
            get
            {
                return _programId;
            }
            set
            {
                _programId = value;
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
        /// Leaves ProgramId, GenreId and Rank at zero until the properties are set.
        /// </summary>
        public GenreInProgramRecord()
        {
        } // constructor

        /// <summary>
        /// Sets the program id, genre id and rank through their properties; zero or negative values
        /// are accepted.
        /// </summary>
        public GenreInProgramRecord(long programId, long genreId, int rank)
        {
            ProgramId = programId;
            GenreId = genreId;
            Rank = rank;
        } // constructor

        #endregion constructors

        #region methods

        /// <summary>
        /// Prints only the rank, e.g. rank 3 yields "Genre (in program): 3", so links that differ
        /// only by their ids look the same.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("Genre (in program): ");
            buf.Append(Rank);
            return buf.ToString();
        }

        #endregion methods
    } // GenreInProgramRecord
}
