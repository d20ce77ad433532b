using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using EltaTo.Media.Video;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data.Base
{
    /// <summary>
    /// A disc identifier of some kind, with the private data that goes with it.
    /// </summary>
    [DataContract(Name = "BaseIDRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class BaseIDRecord : BaseRecordCEI
    {
        #region attributes

        private string _identifier;
        private DiscIDKind _kind;
        private string _privateData;

        #endregion attributes

        #region properties

        /// <summary>
        /// The identifier.
        /// </summary>
        [DataMember]
        public string Identifier
        {
            get
            {
                return _identifier;
            }
            set
            {
                _identifier = value;
            }
        }

        /// <summary>
        /// The kind of the identifier.
        /// </summary>
        [DataMember]
        public DiscIDKind Kind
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

        /// <summary>
        /// The private data of the identifier; it takes no part in matching.
        /// </summary>
        [DataMember]
        public string PrivateData
        {
            get
            {
                return _privateData;
            }
            set
            {
                _privateData = value;
            }
        }

        #endregion properties

        #region constructors

        public BaseIDRecord()
        {
        } // constructor

        #endregion constructors

        #region static methods

        /// <summary>
        /// Counts the entries of <paramref name="ids"/> that have an entry in
        /// <paramref name="knownIds"/> of the same kind and the same identifier, case ignored.
        /// </summary>
        /// <param name="ids">The identifiers to score.</param>
        /// <param name="knownIds">The known identifiers.</param>
        /// <returns>The number of matching identifiers; 0 for a null or empty list.</returns>
        public static int MatchScore(List<BaseIDRecord> ids, List<BaseIDRecord> knownIds)
        {
            if (ids == null || knownIds == null)
            {
                return 0;
            }

            int score = 0;
            foreach (BaseIDRecord id in ids)
            {
                if (knownIds.Exists(known => known.Kind == id.Kind
                    && string.Equals(known.Identifier, id.Identifier, StringComparison.OrdinalIgnoreCase)))
                {
                    score++;
                }
            }
            return score;
        } // MatchScore

        /// <summary>
        /// Checks that <paramref name="ids"/> has entries and that every one of them has a match in
        /// <paramref name="knownIds"/>.
        /// </summary>
        /// <param name="ids">The identifiers to check.</param>
        /// <param name="knownIds">The known identifiers.</param>
        /// <returns>True when all identifiers match.</returns>
        public static bool MatchAll(List<BaseIDRecord> ids, List<BaseIDRecord> knownIds)
        {
            if (ids == null || ids.Count == 0)
            {
                return false;
            }
            return MatchScore(ids, knownIds) == ids.Count;
        } // MatchAll

        #endregion static methods
    } // BaseIDRecord
}
