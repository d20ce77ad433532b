using System;
using EltaTo.Media.Generic;
using System.Runtime.Serialization;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// Extended Cut metadata that is stored in the Access database
    /// </summary>
    [DataContract(
           Name = "CutEXRecord",
           Namespace = "http://www.alvotor.com/ams/2012")]
    public class CutEXRecord : CutRecord
    {
        private AspectRatio _discAspectRatio;
        /// <summary>
        /// The empty-string titles and Episode = 1 are set only by the constructors. A deserialized
        /// instance that lacks these members gets null and 0 instead.
        /// </summary>
        private string _programTitle = "";
        private long _seriesId;
        private string _seriesTitle = "";
        private float _season;
        /// <summary>
        /// A record built from a CutRecord keeps this 1 unless Episode is set afterwards.
        /// </summary>
        private float _episode = 1f;

        /// <summary>
        /// The aspect ratio of the medium
        /// </summary>
        [DataMember]
        public AspectRatio DiscAspectRatio
        {
            get { return _discAspectRatio; }
            set { _discAspectRatio = value; }
        }

        /// <summary>
        /// Gets and sets the program ID of the program, the same value as <see cref="CutRecord.ProgramId"/>
        /// </summary>
        [DataMember]
        public long ProgramId
        {
            get { return base.ProgramId; }
            set { base.ProgramId = value; }
        }

        /// <summary>
        /// Program title
        /// </summary>
        [DataMember]
        public string ProgramTitle
        {
            get { return _programTitle; }
            set { _programTitle = value; }
        }

        /// <summary>
        /// The L-1 series id
        /// </summary>
        [DataMember]
        public long SeriesId
        {
            get { return _seriesId; }
            set { _seriesId = value; }
        }

        /// <summary>
        /// The series title
        /// </summary>
        [DataMember]
        public string SeriesTitle
        {
            get { return _seriesTitle; }
            set { _seriesTitle = value; }
        }

        /// <summary>
        /// Gets and sets the season number
        /// </summary>
        [DataMember]
        public float Season
        {
            get { return _season; }
            set { _season = value; }
        }

        /// <summary>
        /// Gets and sets the episode number
        /// </summary>
        [DataMember]
        public float Episode
        {
            get { return _episode; }
            set { _episode = value; }
        }

        /// <summary>
        /// Defines a new blank Cut extended record.
        /// </summary>
        public CutEXRecord()
            : base()
        {
        }

        /// <summary>
        /// Defines a new Cut extended record with the base of the Cut <paramref name="cut"/> record.
        /// </summary>
        /// <param name="cut"></param>
        public CutEXRecord(CutRecord cut)
        {
            // Fails fast, before any property is copied, so a partially built record never
            // results.
            if (cut == null)
            {
                throw new ArgumentNullException("cut");
            }

            // Only the base fields listed here are copied. DiscAspectRatio, the series fields,
            // Season and Episode keep their field defaults.
            Id = cut.Id;
            Created = cut.Created;
            LastEditedBy = cut.LastEditedBy;
            LastEditedOn = cut.LastEditedOn;
            VerifyLevel = cut.VerifyLevel;
            SomethingChangedOn = cut.SomethingChangedOn;
            ReleaseDate = cut.ReleaseDate;
            AspectRatio = cut.AspectRatio;
            RunningTime = cut.RunningTime;
            AudienceRating = cut.AudienceRating;
            ThreeD = cut.ThreeD;
            TitleSort = cut.TitleSort;
            TitleDisplay = cut.TitleDisplay;
            TitleCutName = cut.TitleCutName;
            CoverArtMD5 = cut.CoverArtMD5;

            // The ProgramId declared in this class stores into the base ProgramId, so the id reads the
            // same through a CutRecord reference.
            ProgramId = cut.ProgramId;
        }
    }
}
