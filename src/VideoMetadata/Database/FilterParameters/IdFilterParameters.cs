using System.Runtime.Serialization;
using EltaTo.Media.Video;

namespace EltaTo.FENVOZO.VideoMetadata.Database.FilterParameters
{
    /// <summary>
    /// Used with the exporting functions for the Access database to filter by disc IDs.
    /// </summary>
    [DataContract(
           Name = "IdFilterParameters",
           Namespace = "http://www.alvotor.com/ams/2012")]
    public class IdFilterParameters
    {
        /// <summary>
        /// Nullable, so an absent kind can be told apart from every DiscIDKind value.
        /// </summary>
        private DiscIDKind? _matchKind;
        private string _matchIdentifier;
        /// <summary>
        /// Defaults to false. This flag only changes how MatchIdentifier is compared.
        /// </summary>
        private bool _partialIdentifier = false;

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.Kind"/>
        /// </summary>
        [DataMember]
        public DiscIDKind? MatchKind
        {
            get { return _matchKind; }
            set { _matchKind = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="L1DiscRecord.Identifier"/>
        /// </summary>
        [DataMember]
        public string MatchIdentifier
        {
            get { return _matchIdentifier; }
            set { _matchIdentifier = value; }
        }

        /// <summary>
        /// Gets/sets the criteria whether to perform a partial query on <see cref="L1DiscRecord.Identifier"/>
        /// </summary>
        [DataMember]
        public bool PartialIdentifier
        {
            get { return _partialIdentifier; }
            set { _partialIdentifier = value; }
        }
    }
}
