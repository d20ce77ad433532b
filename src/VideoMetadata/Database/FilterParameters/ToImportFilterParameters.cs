using System.Collections.Generic;
using System.Runtime.Serialization;
using EltaTo.Media.Generic;

namespace EltaTo.FENVOZO.VideoMetadata.Database.FilterParameters
{
    /// <summary>
    /// Used with the exporting functions for the Access database to filter mediums to be imported.
    /// </summary>
    [DataContract(
           Name = "ToImportFilterParameters",
           Namespace = "http://www.alvotor.com/ams/2012")]
    public class ToImportFilterParameters
    {
        /// <summary>
        /// Deserialized instances do not run field initializers, so these fields start out null
        /// whenever the member is absent.
        /// </summary>
        private string _matchTitle;
        private List<string> _matchTitleAny;
        private List<string> _matchTitleEvery;
        /// <summary>
        /// Every criterion here is nullable, so null is distinct from a false, zero or enum value.
        /// </summary>
        private MediumKind? _matchKind;
        /// <summary>
        /// A bool? allows three states here (null, true and false), unlike the plain bool flags in
        /// the other filter classes.
        /// </summary>
        private bool? _matchMovie;
        /// <summary>
        /// A null priority differs from a priority of 0.
        /// </summary>
        private int? _matchPriority;
        private bool? _matchArchived;


        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Title"/>
        /// </summary>
        [DataMember]
        public string MatchTitle
        {
            get { return _matchTitle; }
            set { _matchTitle = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Title"/>. Matches
        /// if any of the list values
        /// </summary>
        [DataMember]
        public List<string> MatchTitleAny
        {
            get { return _matchTitleAny; }
            set { _matchTitleAny = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Title"/>. Matches
        /// if all of the list values.
        /// </summary>
        [DataMember]

        public List<string> MatchTitleEvery
        {
            get { return _matchTitleEvery; }
            set { _matchTitleEvery = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Kind"/>
        /// </summary>
        [DataMember]
        public MediumKind? MatchKind
        {
            get { return _matchKind; }
            set { _matchKind = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Movie"/>
        /// </summary>
        [DataMember]
        public bool? MatchMovie
        {
            get { return _matchMovie; }
            set { _matchMovie = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Priority"/>
        /// </summary>
        [DataMember]
        public int? MatchPriority
        {
            get { return _matchPriority; }
            set { _matchPriority = value; }
        }

        /// <summary>
        /// Gets/sets the criteria to filter the records by <see cref="MediumRecord.Archived"/>
        /// </summary>
        [DataMember]
        public bool? MatchArchived
        {
            get { return _matchArchived; }
            set { _matchArchived = value; }
        }
    }
}
