/*
 * Extends a program record with serialized lists of genres and participants. The lists are created
 * lazily so they never read as null, while the single series reference has no such default and may
 * be null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography;

using EltaTo.FENVOZO.Common.Database.Data.Base;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "ProgramEXRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ProgramEXRecord : ProgramRecord
    {
        /// <summary>
        /// The genres.
        /// </summary>
        private List<GenreRecord> _genres;
        [DataMember]
        public List<GenreRecord> Genres
        {
            get
            {
                // Created on first read, so callers can add genres without checking for null.
                if (_genres == null)
                {
                    _genres = new List<GenreRecord>();
                }
                return _genres;
            }
            set
            {
                // Null is replaced by an empty list. Any other list is stored by reference, so the
                // caller and this record share it.
                if (value == null)
                {
                    _genres = new List<GenreRecord>();
                }
                else
                {
                    _genres = value;
                }
            }
        }

        /// <summary>
        /// The participants.
        /// </summary>
        private List<ParticipantEXRecord> _participants;
        [DataMember]
        public List<ParticipantEXRecord> Participants
        {
            get
            {
                // Same lazy creation as Genres. Because ParticipantEXRecord equality uses Id and
                // Kind, list operations such as Contains or Remove treat the same participant
                // under another kind as a different entry.
                if (_participants == null)
                {
                    _participants = new List<ParticipantEXRecord>();
                }
                return _participants;
            }
            set
            {
                if (value == null)
                {
                    _participants = new List<ParticipantEXRecord>();
                }
                else
                {
                    _participants = value;
                }
            }
        }

        private SeriesRecord _series;
        [DataMember]
        public SeriesRecord Series
        {
            get
            {
                return _series;
            }
            // Stores the value as given, including null, so readers must check Series before use.
            set
            {
                _series = value;
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ProgramEXRecord()
        {
        } // ProgramEXRecorde
    }
}
