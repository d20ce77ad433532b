using System.Collections.Generic;
using System.Runtime.Serialization;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// Extended L-1 disc metadata that is stored in the Access database
    /// </summary>
    [DataContract(
           Name = "L1DiscEXRecord",
           Namespace = "http://www.alvotor.com/ams/2012")]
    public class L1DiscEXRecord : L1DiscRecord
    {
        /// <summary>
        /// These list fields may be null after deserialization. The getters below create an empty
        /// list on first read, so callers never see null.
        /// </summary>
        private List<L1DiscIDRecord> _ids;
        private List<GenreRecord> _genres;
        private ParticipantRecord _director;
        private List<ParticipantRecord> _actors;
        private SeriesRecord _series;

        /// <summary>
        /// Gets and sets the list of IDs for the L-1 disc.
        /// </summary>
        [DataMember]
        public List<L1DiscIDRecord> Ids
        {
            // Creates the list on first read, so callers can Add without a null check. This also
            // covers deserialized instances, which skip field initialization.
            get
            {
                if (_ids == null)
                {
                    _ids = new List<L1DiscIDRecord>();
                }

                return _ids;
            }
            set
            {
                // Assigning null stores a new empty list, which keeps the rule that Ids never
                // returns null.
                if (value == null)
                {
                    _ids = new List<L1DiscIDRecord>();
                    return;
                }

                _ids = value;
            }
        }

        /// <summary>
        /// Gets and sets the list of L-1 genres the L-1 disc relates to.
        /// </summary>
        [DataMember]
        public List<GenreRecord> Genres
        {
            // Creates the list on first read, so callers can Add without a null check.
            get
            {
                if (_genres == null)
                {
                    _genres = new List<GenreRecord>();
                }

                return _genres;
            }
            set
            {
                // Assigning null stores a new empty list, which keeps the rule that Genres never
                // returns null.
                if (value == null)
                {
                    _genres = new List<GenreRecord>();
                    return;
                }

                _genres = value;
            }
        }

        /// <summary>
        /// Gets and sets the L-1 director of the media/L-1 disc.
        /// </summary>
        [DataMember]
        public ParticipantRecord Director
        {
            // Unlike the list properties, Director is not defaulted and may return null.
            get { return _director; }
            set { _director = value; }
        }

        /// <summary>
        /// Gets and sets the list of L-1 actors of the media/L-1 disc.
        /// </summary>
        [DataMember]
        public List<ParticipantRecord> Actors
        {
            // Creates the list on first read, so callers can Add without a null check.
            get
            {
                if (_actors == null)
                {
                    _actors = new List<ParticipantRecord>();
                }

                return _actors;
            }
            set
            {
                // Assigning null stores a new empty list, which keeps the rule that Actors never
                // returns null.
                if (value == null)
                {
                    _actors = new List<ParticipantRecord>();
                    return;
                }

                _actors = value;
            }
        }

        /// <summary>
        /// Gets and sets the L-1 series of the media/L-1 disc.
        /// </summary>
        [DataMember]
        public SeriesRecord Series
        {
            // Series is not defaulted and may return null.
            get { return _series; }
            set { _series = value; }
        }

        /// <summary>
        /// Checks a list of <see cref="L1DiscIDRecord"/> if any of the *L-1 disc ID's* match any of the
        /// disc IDs in <see cref="Ids"/> by checking the identifier and kind. A match is awarded if the
        /// <see cref="L1DiscIDRecord.Identifier"/> and <see cref="L1DiscIDRecord.Kind"/> of <see cref="Ids"/>
        /// match any L-1 disc ID in the <paramref name="ids"/> list.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns>
        /// Zero or more depending on whether any of the L-1 disc IDs in <paramref name="ids"/> match
        /// any of the ones in <see cref="Ids"/> 
        /// </returns>
        public int MatchScore(List<BaseIDRecord> ids)
        {
            // Copies only Identifier, Kind and PrivateData into fresh BaseIDRecord objects, so the
            // shared matcher sees just those fields. Because Ids is never null, a disc with no IDs
            // passes an empty list.
            List<BaseIDRecord> baseIds = new List<BaseIDRecord>();

            foreach (var id in Ids)
            {
                baseIds.Add(new BaseIDRecord
                {
                    Identifier = id.Identifier,
                    Kind = id.Kind,
                    PrivateData = id.PrivateData
                });
            }

            // Scoring is done by the static BaseIDRecord.MatchScore, with the caller's list passed
            // first.
            return BaseIDRecord.MatchScore(ids, baseIds);
        }

        /// <summary>
        /// Checks a list of <see cref="L1DiscIDRecord"/>s if all of the *L-1 disc ID's* match all of the
        /// disc IDs in <see cref="Ids"/> by checking the identifier and kind. A match is awarded if the
        /// <see cref="L1DiscIDRecord.Identifier"/> and <see cref="L1DiscIDRecord.Kind"/> of <see cref="Ids"/>
        /// match all L-1 disc IDs in the <paramref name="ids"/> list.
        /// </summary>
        /// <param name="ids"></param>
        /// <returns>
        /// True if *all of the L-1 disc IDs* in <paramref name="ids"/> match any of the ones in <see cref="Ids"/>;
        /// false otherwise.
        /// </returns>
        public bool MatchAll(List<BaseIDRecord> ids)
        {
            // Builds the same copied list as MatchScore. Both methods need changing together if
            // more fields should take part in matching.
            List<BaseIDRecord> baseIds = new List<BaseIDRecord>();

            foreach (var id in Ids)
            {
                baseIds.Add(new BaseIDRecord
                {
                    Identifier = id.Identifier,
                    Kind = id.Kind,
                    PrivateData = id.PrivateData
                });
            }

            // Passes the caller's list first and the disc's own IDs second.
            return BaseIDRecord.MatchAll(ids, baseIds);
        }
    }
}
