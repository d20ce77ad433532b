/*
 * Extends a medium record with an identifier list, a list of cuts and a dictionary of bookmark
 * lists keyed by long. All three are serialized and created lazily, so no collection property
 * returns null. An import constructor fills the base fields from a ToImportRecord, then turns each
 * non-empty disc identifier on it into a MediumIDRecord. MatchScore and MatchAll both copy Ids
 * into plain BaseIDRecord objects and pass them, together with the caller's list, to the static
 * methods of the same names on BaseIDRecord.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using EltaTo.FENVOZO.Common.Database.Data;
using EltaTo.FENVOZO.Common.Database.Data.Base;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "MediumEXRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class MediumEXRecord : MediumRecord
    {
        /// <summary>
        /// IDs.
        /// </summary>
        private List<MediumIDRecord> _ids;
        [DataMember]
        public List<MediumIDRecord> Ids
        {
            get
            {
                // Creates the list on first read, so a record whose field was never assigned still
                // returns an empty list that callers can add to directly.
                if (_ids == null)
                {
                    _ids = new List<MediumIDRecord>();
                }
                return _ids;
            }
            set
            {
                // Null is swapped for a new empty list. Any other list is stored by reference, so
                // later changes the caller makes to it show up here.
                if (value == null)
                {
                    _ids = new List<MediumIDRecord>();
                }
                else
                {
                    _ids = value;
                }
            }
        }

        /// <summary>
        /// Cuts.
        /// </summary>
        private List<CutEXRecord> _cuts;
        [DataMember]
        public List<CutEXRecord> Cuts
        {
            get
            {
                if (_cuts == null)
                {
                    _cuts = new List<CutEXRecord>();
                }
                return _cuts;
            }
            set
            {
                // Same rule as Ids: null becomes an empty list, and any other list is kept by
                // reference.
                if (value == null)
                {
                    _cuts = new List<CutEXRecord>();
                }
                else
                {
                    _cuts = value;
                }
            }
        }

        /// <summary>
        /// Bookmarks.
        /// </summary>
        private Dictionary<long, List<BookmarkRecord>> _bookmarks;
        [DataMember]
        public Dictionary<long, List<BookmarkRecord>> Bookmarks
        {
            get
            {
                // Created lazily like the lists. Keys and the lists stored under them are taken as
                // supplied, and nothing here checks them.
                if (_bookmarks == null)
                {
                    _bookmarks = new Dictionary<long, List<BookmarkRecord>>();
                }
                return _bookmarks;
            }
            set
            {
                // Null is replaced by an empty dictionary; any other dictionary is kept by
                // reference.
                if (value == null)
                {
                    _bookmarks = new Dictionary<long, List<BookmarkRecord>>();
                }
                else
                {
                    _bookmarks = value;
                }
            }
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public MediumEXRecord()
        {
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        public MediumEXRecord(ToImportRecord toImport)
            : base(toImport)
        {
            // The base constructor has already run with the same argument by this point. For null
            // input no identifiers are added and Ids stays empty.
            if (toImport == null)
            {
                return;
            }

            // id
            if (!string.IsNullOrEmpty(toImport.FIDv3IsoIdentifier))
            {
                // Identifiers are added in a fixed order: FID_v3_ISO, FID_v3, FID_v2, FID_v1, then
                // MSID. A kind is added only when its identifier string is non-empty, so Ids ends
                // with zero to five entries. For example, an import with only the FID_v2 and MSID
                // identifiers set yields two entries, in that order.
                MediumIDRecord mediumIdRecord = new MediumIDRecord();
                mediumIdRecord.Kind = EltaTo.Media.Video.DiscIDKind.FID_v3_ISO;
                mediumIdRecord.Identifier = toImport.FIDv3IsoIdentifier;
                mediumIdRecord.PrivateData = toImport.FIDv3IsoPrivateData;
                Ids.Add(mediumIdRecord);
            }
            if (!string.IsNullOrEmpty(toImport.FIDv3Identifier))
            {
                MediumIDRecord mediumIdRecord = new MediumIDRecord();
                mediumIdRecord.Kind = EltaTo.Media.Video.DiscIDKind.FID_v3;
                mediumIdRecord.Identifier = toImport.FIDv3Identifier;
                mediumIdRecord.PrivateData = toImport.FIDv3PrivateData;
                Ids.Add(mediumIdRecord);
            }
            if (!string.IsNullOrEmpty(toImport.FIDv2Identifier))
            {
                MediumIDRecord mediumIdRecord = new MediumIDRecord();
                mediumIdRecord.Kind = EltaTo.Media.Video.DiscIDKind.FID_v2;
                mediumIdRecord.Identifier = toImport.FIDv2Identifier;
                mediumIdRecord.PrivateData = toImport.FIDv2PrivateData;
                Ids.Add(mediumIdRecord);
            }
            if (!string.IsNullOrEmpty(toImport.FIDv1Identifier))
            {
                MediumIDRecord mediumIdRecord = new MediumIDRecord();
                mediumIdRecord.Kind = EltaTo.Media.Video.DiscIDKind.FID_v1;
                mediumIdRecord.Identifier = toImport.FIDv1Identifier;
                mediumIdRecord.PrivateData = toImport.FIDv1PrivateData;
                Ids.Add(mediumIdRecord);
            }
            if (!string.IsNullOrEmpty(toImport.MSIDIdentifier))
            {
                MediumIDRecord mediumIdRecord = new MediumIDRecord();
                mediumIdRecord.Kind = EltaTo.Media.Video.DiscIDKind.MSID;
                mediumIdRecord.Identifier = toImport.MSIDIdentifier;
                mediumIdRecord.PrivateData = toImport.MSIDPrivateData;
                Ids.Add(mediumIdRecord);
            }
        } // constructor

        /// <summary>
        /// Calcule le score des identifiants transmis.
        /// </summary>
        /// <param name="ids">les identifiants.</param>
        /// <returns>le score d'identification.</returns>
        public int MatchScore(List<BaseIDRecord> ids)
        {
            // Projects each MediumIDRecord to a new BaseIDRecord carrying only Identifier, Kind
            // and PrivateData. BaseIDRecord.MatchScore then compares the caller's ids, passed
            // first, against these copies. An empty Ids list yields an empty second list.
            List<BaseIDRecord> idList = new List<BaseIDRecord>();
            foreach (MediumIDRecord id in Ids)
            {
                idList.Add(new BaseIDRecord()
                {
                    Identifier = id.Identifier,
                    Kind = id.Kind,
                    PrivateData = id.PrivateData
                });
            }
            return BaseIDRecord.MatchScore(ids, idList);
        } // MatchScore

        /// <summary>
        /// Check that all ids are present.
        /// </summary>
        /// <param name="ids">The id to check.</param>
        /// <returns></returns>
        public bool MatchAll(List<BaseIDRecord> ids)
        {
            // Builds the same projection as MatchScore and hands it to BaseIDRecord.MatchAll, with
            // the caller's ids as the first argument.
            List<BaseIDRecord> idList = new List<BaseIDRecord>();
            foreach (MediumIDRecord id in Ids)
            {
                idList.Add(new BaseIDRecord()
                {
                    Identifier = id.Identifier,
                    Kind = id.Kind,
                    PrivateData = id.PrivateData
                });
            }
            return BaseIDRecord.MatchAll(ids, idList);
        }

    } // MediumEXRecord
} // EltaTo.FENVOZO.VideoMetadata.Database.Data
