/*
 * Serialized record for a cut: release date, aspect ratio, running time, audience rating, a 3D
 * flag, three title strings, the CoverArtMD5 string and a program id. The string setters turn null
 * or empty into "" and trim other text, and the ReleaseDate setter replaces null with a
 * ReleaseDate built from zeros, so none of these properties returns null. A second constructor
 * copies every field from a CutEXRecord through these setters, so copied values get the same
 * normalization.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

using EltaTo.Media.Generic;
using EltaTo.FENVOZO.Common.Database.Data.Base;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "CutRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class CutRecord : BaseRecordCEVI
    {
        #region attributes

        /// <summary>
        /// Set to the local time when the object is constructed; the copy constructor overwrites it
        /// with the source value.
        /// </summary>
        private DateTime _somethingChangedOn = DateTime.Now;

        /// <summary>
        /// Defaults to a ReleaseDate built from (0, 0, 0) so the getter never returns null; the
        /// setter restores the same value when given null.
        /// </summary>
        private ReleaseDate _releaseDate = new ReleaseDate(0, 0, 0);
        private AspectRatio _aspectRatio;
        private int _runningTime;
        private AudienceRating _audienceRating;
        private bool _threeD;

        private string _titleSort = "";
        private string _titleDisplay = "";
        private string _titleCutName = "";
        private string _coverArtMD5 = "";

        private long _programId;

        #endregion attributes

        #region properties

        [DataMember]
        public DateTime SomethingChangedOn
        {
            get
            {
                return _somethingChangedOn;
            }
            set
            {
                _somethingChangedOn = value;
            }
        }

        [DataMember]
        public ReleaseDate ReleaseDate
        {
            get
            {
                return _releaseDate;
            }
            set
            {
                // Null becomes a new ReleaseDate(0, 0, 0) instead of being stored, so callers can
                // read the date without a null check.
                if (value == null)
                {
                    _releaseDate = new ReleaseDate(0, 0, 0);
                }
                else
                {
                    _releaseDate = value;
                }
            }
        }

        [DataMember]
        public AspectRatio AspectRatio
        {
            get
            {
                return _aspectRatio;
            }
            set
            {
                _aspectRatio = value;
            }
        }

        [DataMember]
        public int RunningTime
        {
            get
            {
                return _runningTime;
            }
            set
            {
                _runningTime = value;
            }
        }

        [DataMember]
        public AudienceRating AudienceRating
        {
            get
            {
                return _audienceRating;
            }
            set
            {
                _audienceRating = value;
            }
        }

        [DataMember]
        public bool ThreeD
        {
            get
            {
                return _threeD;
            }
            set
            {
                _threeD = value;
            }
        }
        
        [DataMember]
        public string TitleSort
        {
            get
            {
                return _titleSort;
            }
            set
            {
                // Null and empty become ""; other input is trimmed, e.g. " Main Title " is stored
                // as "Main Title". TitleDisplay, TitleCutName and CoverArtMD5 follow the same
                // rule.
                if (string.IsNullOrEmpty(value))
                {
                    _titleSort = "";
                }
                else
                {
                    _titleSort = value.Trim();
                }
            }
        }

        [DataMember]
        public string TitleDisplay
        {
            get
            {
                return _titleDisplay;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _titleDisplay = "";
                }
                else
                {
                    _titleDisplay = value.Trim();
                }
            }
        }

        [DataMember]
        public string TitleCutName
        {
            get
            {
                return _titleCutName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _titleCutName = "";
                }
                else
                {
                    _titleCutName = value.Trim();
                }
            }
        }

        [DataMember]
        public string CoverArtMD5
        {
            get
            {
                return _coverArtMD5;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    _coverArtMD5 = "";
                }
                else
                {
                    _coverArtMD5 = value.Trim();
                }
            }
        }

        /// <summary>
        /// Stored as given; nothing here checks that the id refers to an existing program.
        /// </summary>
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

        #endregion propeties

        #region constructors

        public CutRecord()
        {
        }

        public CutRecord(CutEXRecord cut)
        {
            // A null source throws ArgumentNullException rather than producing an empty cut.
            if (cut == null)
            {
                throw new ArgumentNullException("cut");
            }
            // Copies Id, Created, LastEditedBy, LastEditedOn and VerifyLevel first, then this
            // class's fields. Every assignment goes through a property, so strings are trimmed
            // again and a null ReleaseDate is replaced by the zero date.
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
            ProgramId = cut.ProgramId;
        } // constructor

        #endregion constructors

        #region methods

        /// <summary>
        /// Shows only TitleDisplay: "Cut: " followed by the trimmed display title, or nothing after
        /// the colon when no title is set.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("Cut: ");
            buf.Append(TitleDisplay);
            return buf.ToString();
        }

        #endregion methods
    } // CutRecord
}
