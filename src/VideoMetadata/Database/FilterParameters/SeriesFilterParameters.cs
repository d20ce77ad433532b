using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EltaTo.FENVOZO.VideoMetadata.Database.FilterParameters
{
    /// <summary>
    /// Used with the exporting functions for the Access database to filter series metadata.
    /// </summary>
    [DataContract(
           Name = "SeriesFilterParameters",
           Namespace = "http://www.alvotor.com/ams/2012")]
    public class SeriesFilterParameters
    {
        /// <summary>
        /// The initial values apply only to instances made with new, because the serializer does
        /// not run initializers.
        /// </summary>
        private int _verifyLevel = 0;
        private string _matchTitle;
        private List<string> _matchTitleAny;
        private List<string> _matchTitleEvery;
        private bool _orphanedOnly = false;
        private bool _artMissingOnly = false;
        private bool _programMissingSummaryOnly = false;
        private bool _descriptionMissingOnly = false;
        /// <summary>
        /// Only an "every" list exists for descriptions; there is no single-string or "any"
        /// variant.
        /// </summary>
        private List<string> _matchDescriptionEvery;

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.VerifyLevel"/>
        /// </summary>
        [DataMember]
        public int VerifyLevel
        {
            get { return _verifyLevel; }
            set { _verifyLevel = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.Title"/>
        /// </summary>
        [DataMember]
        public string MatchTitle
        {
            get { return _matchTitle; }
            set { _matchTitle = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.Title"/>, matches
        /// if any of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleAny
        {
            get { return _matchTitleAny; }
            set { _matchTitleAny = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.Title"/>, matches
        /// if all of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleEvery
        {
            get { return _matchTitleEvery; }
            set { _matchTitleEvery = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.OrphanedOnly"/>
        /// </summary>
        [DataMember]
        public bool OrphanedOnly
        {
            get { return _orphanedOnly; }
            set { _orphanedOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.ArtMissingOnly"/>
        /// </summary>
        [DataMember]
        public bool ArtMissingOnly
        {
            get { return _artMissingOnly; }
            set { _artMissingOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.ProgramMissingSummaryOnly"/>
        /// </summary>
        [DataMember]
        public bool ProgramMissingSummaryOnly
        {
            get { return _programMissingSummaryOnly; }
            set { _programMissingSummaryOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.DescriptionMissingOnly"/>
        /// </summary>
        [DataMember]
        public bool DescriptionMissingOnly
        {
            get { return _descriptionMissingOnly; }
            set { _descriptionMissingOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="SeriesRecord.Summary"/> or
        /// <see cref="SeriesRecord.Description"/>, matches if all of the list values
        /// </summary>

        [DataMember]
        public List<string> MatchDescriptionEvery
        {
            get { return _matchDescriptionEvery; }
            set { _matchDescriptionEvery = value; }
        }
    }
}
