/*
 * Holds one serialized bookmark tied to a medium and a cut, with numeric placement fields and
 * three text fields. Numeric setters store values as given. Each string setter normalizes its
 * input so the text properties never return null: null or empty becomes "" and anything else is
 * trimmed. Fields start at zero or empty, except TitleNumber, which starts at -1.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

using EltaTo.FENVOZO.Common.Database.Data.Base;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "BookmarkRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class BookmarkRecord : BaseRecordCEI
    {
        #region attributes

        private long _mediumId;
        private long _cutId;

        private int _kind;
        /// <summary>
        /// Starts at -1 rather than 0, unlike the other numeric fields, so a bookmark built with
        /// the parameterless constructor carries -1 until a title number is assigned.
        /// </summary>
        private int _titleNumber = -1;
        private int _chapterNumber;
        private int _position;
        private int _duration;

        /// <summary>
        /// String fields start as "" so the getters return empty text, not null, even before any
        /// setter runs.
        /// </summary>
        private string _name = "";
        private string _description = "";
        private string _privateData = "";

        #endregion attributes

        #region properties

        [DataMember]
        public long MediumId
        {
            get
            {
                return _mediumId;
            }
            set
            {
                _mediumId = value;
            }
        }

        [DataMember]
        public long CutId
        {
            get
            {
                return _cutId;
            }
            set
            {
                _cutId = value;
            }
        }

        [DataMember]
        public int Kind
        {
            get
            {
                return _kind;
            }
            set
            {
                _kind = value;
            }
        }

        [DataMember]
        public int TitleNumber
        {
            get
            {
                return _titleNumber;
            }
            set
            {
                _titleNumber = value;
            }
        }

        [DataMember]
        public int ChapterNumber
        {
            get
            {
                return _chapterNumber;
            }
            set
            {
                _chapterNumber = value;
            }
        }

        [DataMember]
        public int Position
        {
            get
            {
                return _position;
            }
            set
            {
                _position = value;
            }
        }

        [DataMember]
        public int Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // Null and empty both map to ""; other input is trimmed, e.g. "  Intro " is stored
                // as "Intro", and a whitespace-only value ends up as "".
                if (string.IsNullOrEmpty(value))
                {
                    _name = "";
                }
                else
                {
                    _name = value.Trim();
                }
            }
        }

        [DataMember]
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                // Same normalization as Name: null or empty becomes "", anything else is trimmed.
                if (string.IsNullOrEmpty(value))
                {
                    _description = "";
                }
                else
                {
                    _description = value.Trim();
                }
            }
        }

        [DataMember]
        public string PrivateData
        {
            get
            {
                return _privateData;
            }
            set
            {
                // Same normalization as Name and Description, so PrivateData is never null and
                // carries no outer whitespace.
                if (string.IsNullOrEmpty(value))
                {
                    _privateData = "";
                }
                else
                {
                    _privateData = value.Trim();
                }
            }
        }

        #endregion properties

        #region constructors

        /// <summary>
        /// Leaves every field at its initializer value; no constructor sets the fields in one call,
        /// so each one is assigned through its property.
        /// </summary>
        public BookmarkRecord()
        {
        } // constructor

        #endregion constructors

        #region methods

        /// <summary>
        /// Prints the already trimmed Name, so an unnamed bookmark prints as "Bookmark: " with
        /// nothing after it.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("Bookmark: ");
            buf.Append(Name);
            return buf.ToString();
        }

        #endregion methods
    } // BookmarkRecord
}
