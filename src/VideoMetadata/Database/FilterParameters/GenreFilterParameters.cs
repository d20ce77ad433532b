using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EltaTo.FENVOZO.VideoMetadata.Database.FilterParameters
{
    /// <summary>
    /// Used with the exporting functions for the Access database to filter genre metadata.
    /// </summary>
    [DataContract(
        Name = "GenreFilterParameters",
        Namespace = "http://www.alvotor.com/ams/2012")]
    public class GenreFilterParameters
    {
        /// <summary>
        /// Field initializers are skipped during deserialization, so on the wire these members fall
        /// back to the type defaults.
        /// </summary>
        private int _verifyLevel = 0;
        private string _matchName;
        private List<string> _matchNameAny;
        private List<string> _matchNameEvery;
        private bool _orphanedOnly = false;

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="GenreRecord.VerifyLevel"/>
        /// </summary>
        [DataMember]
        public int VerifyLevel
        {
            get { return _verifyLevel; }
            set { _verifyLevel = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="GenreRecord.Name"/>
        /// </summary>
        [DataMember]
        public string MatchName
        {
            get { return _matchName; }
            set { _matchName = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="GenreRecord.Name"/>, matches
        /// if any of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchNameAny
        {
            get { return _matchNameAny; }
            set { _matchNameAny = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="GenreRecord.Name"/>, matches
        /// if all of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchNameEvery
        {
            get { return _matchNameEvery; }
            set { _matchNameEvery = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="GenreRecord.OrphanedOnly"/>
        /// </summary>
        [DataMember]
        public bool OrphanedOnly
        {
            get { return _orphanedOnly; }
            set { _orphanedOnly = value; }
        }
    }
}
