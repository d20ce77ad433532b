using System.Collections.Generic;
using System.Runtime.Serialization;
using EltaTo.Media.Generic;

namespace EltaTo.FENVOZO.VideoMetadata.Database.FilterParameters
{
    /// <summary>
    /// Used with the exporting functions for the Access database to filter L-1 disc metadata.
    /// </summary>
    [DataContract(
           Name = "L1DiscFilterParameters",
           Namespace = "http://www.alvotor.com/ams/2012")]

    public class L1DiscFilterParameters
    {
        /// <summary>
        /// DataContractSerializer does not run field initializers when it deserializes. These
        /// defaults therefore hold only for instances built in code, and a member missing from the
        /// message ends up as the type's default value.
        /// </summary>
        private int _verifyLevel = 0;
        /// <summary>
        /// The contract Name and Namespace above, together with these property names, form the wire
        /// contract. Renaming any of them breaks clients that rely on the old names.
        /// </summary>
        private string _matchTitle;
        private List<string> _matchTitleAny;
        private List<string> _matchTitleEvery;
        private string _matchGuidPartial;
        private bool _artMissingOnly = false;
        /// <summary>
        /// Nullable, so a null Kind can be told apart from any real MediumKind value.
        /// </summary>
        private MediumKind? _kind;
        private bool _toBeApproved = false;
        /// <summary>
        /// The id criteria all default to 0.
        /// </summary>
        private long _l1DiscId = 0L;
        private long _actorId = 0L;
        private long _directorId = 0L;
        private long _genreId = 0L;
        private long _seriesId = 0L;


        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.VerifyLevel"/>
        /// </summary>
        [DataMember]

        public int VerifyLevel
        {
            get { return _verifyLevel; }
            set { _verifyLevel = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.TitleDisplay"/>
        /// </summary>
        [DataMember]

        public string MatchTitle
        {
            get { return _matchTitle; }
            set { _matchTitle = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.TitleDisplay"/>, matches
        /// if any of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleAny
        {
            get { return _matchTitleAny; }
            set { _matchTitleAny = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.TitleDisplay"/>, matches
        /// if all of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleEvery
        {
            get { return _matchTitleEvery; }
            set { _matchTitleEvery = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.GuidPartial"/>
        /// </summary>
        [DataMember]

        public string MatchGuidPartial
        {
            get { return _matchGuidPartial; }
            set { _matchGuidPartial = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.ArtMissingOnly"/>
        /// </summary>
        [DataMember]
        public bool ArtMissingOnly
        {
            get { return _artMissingOnly; }
            set { _artMissingOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.Kind"/>
        /// </summary>
        [DataMember]
        public MediumKind? Kind
        {
            set { _kind = value; }
            get { return _kind; }
        }

       /// <summary>
       /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.ToBeApproved"/>
       /// </summary>
        [DataMember]
        public bool ToBeApproved
        {
            get { return _toBeApproved; }
            set { _toBeApproved = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.Id"/>
        /// </summary>
        [DataMember]
        public long L1DiscId
        {
            get { return _l1DiscId; }
            set { _l1DiscId = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.ActorId"/>
        /// </summary>
        [DataMember]
        public long ActorId
        {
            get { return _actorId; }
            set { _actorId = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.DirectorId"/>
        /// </summary>
        [DataMember]
        public long DirectorId
        {
            get { return _directorId; }
            set { _directorId = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.GenreId"/>
        /// </summary>
        [DataMember]
        public long GenreId
        {
            get { return _genreId; }
            set { _genreId = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.SeriesId"/>
        /// </summary>
        [DataMember]
        public long SeriesId
        {
            get { return _seriesId; }
            set { _seriesId = value; }
        }
    }
}
