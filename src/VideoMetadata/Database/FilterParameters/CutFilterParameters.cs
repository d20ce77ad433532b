using System.Collections.Generic;
using System.Runtime.Serialization;
using EltaTo.Media.Generic;

namespace EltaTo.FENVOZO.VideoMetadata.Database.FilterParameters
{
    /// <summary>
    /// Used with the exporting functions for the Access database to filter cut metadata.
    /// </summary>
    [DataContract(
        Name = "CutFilterParameters",
        Namespace = "http://www.alvotor.com/ams/2012")]
    public class CutFilterParameters
    {
        /// <summary>
        /// DataContractSerializer skips field initializers when it deserializes. The -1 runtime
        /// defaults below therefore apply only to instances made with new, and a deserialized
        /// message without those members yields 0.
        /// </summary>
        private int _verifyLevel = 0;
        private long _seriesId = 0L;
        private long _programId = 0L;
        private string _matchTitleSort;
        private List<string> _matchTitleSortAny;
        private List<string> _matchTitleSortEvery;
        private bool _orphanedOnly = false;
        private bool _artMissingOnly = false;
        /// <summary>
        /// The aspect ratio and audience rating criteria are nullable, so null can be told apart
        /// from each real enum value.
        /// </summary>
        private AspectRatio? _aspectRatioMatch;
        /// <summary>
        /// The Start and Stop pairs give the lower and upper ends of a range. Nothing here checks
        /// that Start is at or below Stop.
        /// </summary>
        private AudienceRating? _audienceRatingStart;
        private AudienceRating? _audienceRatingStop;
        /// <summary>
        /// ReleaseDate is held as is, with no initializer, so its starting value is whatever the
        /// default of the ReleaseDate type is.
        /// </summary>
        private ReleaseDate _releaseDateStart;
        private ReleaseDate _releaseDateStop;
        private bool _threeDOnly = false;
        /// <summary>
        /// The runtime bounds start at -1 rather than 0 for instances built in code.
        /// </summary>
        private int _runtimeStart = -1;
        private int _runtimeStop = -1;

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.VerifyLevel"/>
        /// </summary>
        [DataMember]
        public int VerifyLevel
        {
            get { return _verifyLevel; }
            set { _verifyLevel = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutEXRecord.SeriesId"/>
        /// </summary>
        [DataMember]
        public long SeriesId
        {
            get { return _seriesId; }
            set { _seriesId = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutEXRecord.ProgramId"/>
        /// </summary>
        [DataMember]
        public long ProgramId
        {
            get { return _programId; }
            set { _programId = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.TitleSort"/>
        /// </summary>
        [DataMember]
        public string MatchTitleSort
        {
            get { return _matchTitleSort; }
            set { _matchTitleSort = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.TitleSort"/>, matches
        /// if any of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleSortAny
        {
            get { return _matchTitleSortAny; }
            set { _matchTitleSortAny = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.TitleSort"/>, matches
        /// if all of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleSortEvery
        {
            get { return _matchTitleSortEvery; }
            set { _matchTitleSortEvery = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutEXRecord.OrphanedOnly"/>
        /// </summary>
        [DataMember]
        public bool OrphanedOnly
        {
            get { return _orphanedOnly; }
            set { _orphanedOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutEXRecord.ArtMissingOnly"/>
        /// </summary>
        [DataMember]
        public bool ArtMissingOnly
        {
            get { return _artMissingOnly; }
            set { _artMissingOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.AspectRatio"/>
        /// </summary>
        [DataMember]
        public AspectRatio? AspectRatioMatch
        {
            get { return _aspectRatioMatch; }
            set { _aspectRatioMatch = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.AudienceRating"/> (min)
        /// </summary>
        [DataMember]
        public AudienceRating? AudienceRatingStart
        {
            get { return _audienceRatingStart; }
            set { _audienceRatingStart = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.AudienceRating"/> (max)
        /// </summary>
        [DataMember]
        public AudienceRating? AudienceRatingStop
        {
            get { return _audienceRatingStop; }
            set { _audienceRatingStop = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.ReleaseDate"/> (min)
        /// </summary>
        [DataMember]
        public ReleaseDate ReleaseDateStart
        {
            get { return _releaseDateStart; }
            set { _releaseDateStart = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.ReleaseDate"/> (max)
        /// </summary>
        [DataMember]
        public ReleaseDate ReleaseDateStop
        {
            get { return _releaseDateStop; }
            set { _releaseDateStop = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.RunningTime"/> (min)
        /// </summary>
        [DataMember]
        public int RuntimeStart
        {
            get { return _runtimeStart; }
            set { _runtimeStart = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.RunningTime"/> (max)
        /// </summary>
        [DataMember]
        public int RuntimeStop
        {
            get { return _runtimeStop; }
            set { _runtimeStop = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="CutRecord.ThreeD"/>
        /// </summary>
        [DataMember]
        public bool ThreeDOnly
        {
            get { return _threeDOnly; }
            set { _threeDOnly = value; }
        }
    }
}
