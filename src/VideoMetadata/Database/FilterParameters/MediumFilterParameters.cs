using System.Collections.Generic;
using System.Runtime.Serialization;
using EltaTo.Media.Generic;


namespace EltaTo.FENVOZO.VideoMetadata.Database.FilterParameters
{
    /// <summary>
    /// Used with the exporting functions for the Access database to filter mediums.
    /// </summary>
    [DataContract(
           Name = "MediumFilterParameters",
           Namespace = "http://www.alvotor.com/ams/2012")]
    public class MediumFilterParameters
    {
        /// <summary>
        /// The initializers apply only to instances built in code. The serializer skips them,
        /// leaving the type defaults instead.
        /// </summary>
        private int _verifyLevel = 0;
        private string _matchTitle;
        private List<string> _matchTitleAny;
        private List<string> _matchTitleEvery;
        private bool _artMissingOnly = false;
        /// <summary>
        /// Nullable, so no kind at all can be told apart from a specific MediumKind.
        /// </summary>
        private MediumKind? _kind;
        /// <summary>
        /// Defaults to 0, the same as a long that was never set.
        /// </summary>
        private long _mediumId = 0L;

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.VerifyLevel"/>
        /// </summary>
        [DataMember]
        public int VerifyLevel
        {
            get { return _verifyLevel; }
            set { _verifyLevel = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Title"/>
        /// </summary>
        [DataMember]
        public string MatchTitle
        {
            get { return _matchTitle; }
            set { _matchTitle = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Title"/>. Matches
        /// if any of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleAny
        {
            get { return _matchTitleAny; }
            set { _matchTitleAny = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Title"/>. Matches
        /// if all of the list values.
        /// </summary>
        [DataMember]
        public List<string> MatchTitleEvery
        {
            get { return _matchTitleEvery; }
            set { _matchTitleEvery = value; }
        }
        
        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.ArtMissingOnly"/>
        /// </summary>
        [DataMember]
        public bool ArtMissingOnly
        {
            get { return _artMissingOnly; }
            set { _artMissingOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Kind"/>
        /// </summary>
        [DataMember]
        public MediumKind? Kind
        {
            set { _kind = value; }
            get { return _kind; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Id"/>
        /// </summary>
        [DataMember]
        public long MediumId
        {
            get { return _mediumId; }
            set { _mediumId = value; }
        }
    }
}
