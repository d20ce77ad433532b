using System.Runtime.Serialization;

using EltaTo.Media.Generic;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// A medium: its title and kind.
    /// </summary>
    [DataContract(Name = "MediumRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class MediumRecord : BaseRecordCEVI
    {
        #region attributes

        private string _title = "";
        private MediumKind _kind;

        #endregion attributes

        #region properties

        /// <summary>
        /// Get / set the title.
        /// </summary>
        [DataMember]
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                // Null or empty becomes an empty string; other titles are trimmed.
                if (string.IsNullOrEmpty(value))
                {
                    _title = "";
                }
                else
                {
                    _title = value.Trim();
                }
            }
        }

        /// <summary>
        /// Get / set the kind.
        /// </summary>
        [DataMember]
        public MediumKind Kind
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

        #endregion properties

        #region constructors

        public MediumRecord()
        {
        } // constructor

        /// <summary>
        /// Takes the title and kind of the medium to import; null leaves the defaults.
        /// </summary>
        public MediumRecord(ToImportRecord toImport)
        {
            if (toImport == null)
            {
                return;
            }
            Title = toImport.Title;
            Kind = toImport.Kind;
        } // constructor

        #endregion constructors
    } // MediumRecord
}
