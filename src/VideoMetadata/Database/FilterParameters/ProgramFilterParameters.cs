using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EltaTo.FENVOZO.VideoMetadata.Database.FilterParameters
{
    /// <summary>
    /// Used with the exporting functions for the Access database to filter program metadata.
    /// </summary>
    [DataContract(
        Name = "ProgramFilterParameters",
        Namespace = "http://www.alvotor.com/ams/2012")]
    public class ProgramFilterParameters 
    {
        private int _verifyLevel = 0;
        private long _seriesId = 0L;
        private string _matchTitle;
        private List<string> _matchTitleAny;
        private List<string> _matchTitleEvery;
        private bool _orphanedOnly = false;
        private bool _bonusOnly = false;
        /// <summary>
        /// The season and episode bounds are floats defaulting to 0. Nothing here orders a Start
        /// against its Stop.
        /// </summary>
        private float _seasonStart = 0f;
        private float _seasonStop = 0f;
        private float _episodeStart = 0f;
        private float _episodeStop = 0f;
        /// <summary>
        /// The PSR lists are compared against three episode title fields, as the property
        /// documentation below describes.
        /// </summary>
        private List<string> _matchPSRAny;
        private List<string> _matchPSREvery;
        private long _participantId = 0L;
        private long _genreId = 0L;

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.VerifyLevel"/>
        /// </summary>
        [DataMember]
        public int VerifyLevel
        {
            get { return _verifyLevel; }
            set { _verifyLevel = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.SeriesId"/>
        /// </summary>
        [DataMember]
        public long SeriesId
        {
            get { return _seriesId; }
            set { _seriesId = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.Title"/>
        /// </summary>
        [DataMember]
        public string MatchTitle
        {
            get { return _matchTitle; }
            set { _matchTitle = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.Title"/>, matches
        /// if any of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleAny
        {
            get { return _matchTitleAny; }
            set { _matchTitleAny = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.Title"/>, matches
        /// if all of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleEvery
        {
            get { return _matchTitleEvery; }
            set { _matchTitleEvery = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.OrphanedOnly"/>
        /// </summary>
        [DataMember]
        public bool OrphanedOnly
        {
            get { return _orphanedOnly; }
            set { _orphanedOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.BonusOnly"/>
        /// </summary>
        [DataMember]
        public bool BonusOnly
        {
            get { return _bonusOnly; }
            set { _bonusOnly = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.Season"/> (min)
        /// </summary>
        [DataMember]
        public float SeasonStart
        {
            get { return _seasonStart; }
            set { _seasonStart = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.Season"/> (max)
        /// </summary>
        [DataMember]
        public float SeasonStop
        {
            get { return _seasonStop; }
            set { _seasonStop = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.Episode"/> (min)
        /// </summary>
        [DataMember]
        public float EpisodeStart
        {
            get { return _episodeStart; }
            set { _episodeStart = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.Episode"/> (max)
        /// </summary>
        [DataMember]
        public float EpisodeStop
        {
            get { return _episodeStop; }
            set { _episodeStop = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.TitleSortEpisode"/>,
        /// <see cref="ProgramRecord.TitleDisplayEpisode"/>, or <see cref="ProgramRecord.TitleCutEpisode"/>,
        /// matches if any of the list values.
        /// </summary>
        [DataMember]
        public List<string> MatchPSRAny
        {
            get { return _matchPSRAny; }
            set { _matchPSRAny = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.TitleSortEpisode"/>,
        /// <see cref="ProgramRecord.TitleDisplayEpisode"/>, or <see cref="ProgramRecord.TitleCutEpisode"/>,
        /// matches if all of the list values.
        /// </summary>
        [DataMember]
        public List<string> MatchPSREvery
        {
            get { return _matchPSREvery; }
            set { _matchPSREvery = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.ParticipantId"/>
        /// </summary>
        [DataMember]
        public long ParticipantId
        {
            get { return _participantId; }
            set { _participantId = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="ProgramRecord.GenreId"/>
        /// </summary>
        [DataMember]
        public long GenreId
        {
            get { return _genreId; }
            set { _genreId = value; }
        }
    }
}
