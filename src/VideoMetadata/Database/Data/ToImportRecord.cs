using System.Runtime.Serialization;

using EltaTo.Media.Generic;
using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// A medium waiting to be imported, with the disc identifiers read from it.
    /// </summary>
    [DataContract(Name = "ToImportRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ToImportRecord : BaseRecordCEI
    {
        #region attributes

        private string _title;
        private MediumKind _kind;
        private string _fidv3IsoIdentifier;
        private string _fidv3IsoPrivateData;
        private string _fidv3Identifier;
        private string _fidv3PrivateData;
        private string _fidv2Identifier;
        private string _fidv2PrivateData;
        private string _fidv1Identifier;
        private string _fidv1PrivateData;
        private string _msidIdentifier;
        private string _msidPrivateData;

        #endregion attributes

        #region properties

        /// <summary>
        /// The title of the medium to import.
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
                _title = value;
            }
        }

        /// <summary>
        /// The kind of the medium to import.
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

        /// <summary>
        /// The FID v3 ISO identifier.
        /// </summary>
        [DataMember]
        public string FIDv3IsoIdentifier
        {
            get
            {
                return _fidv3IsoIdentifier;
            }
            set
            {
                _fidv3IsoIdentifier = value;
            }
        }

        /// <summary>
        /// The private data of the FID v3 ISO identifier.
        /// </summary>
        [DataMember]
        public string FIDv3IsoPrivateData
        {
            get
            {
                return _fidv3IsoPrivateData;
            }
            set
            {
                _fidv3IsoPrivateData = value;
            }
        }

        /// <summary>
        /// The FID v3 identifier.
        /// </summary>
        [DataMember]
        public string FIDv3Identifier
        {
            get
            {
                return _fidv3Identifier;
            }
            set
            {
                _fidv3Identifier = value;
            }
        }

        /// <summary>
        /// The private data of the FID v3 identifier.
        /// </summary>
        [DataMember]
        public string FIDv3PrivateData
        {
            get
            {
                return _fidv3PrivateData;
            }
            set
            {
                _fidv3PrivateData = value;
            }
        }

        /// <summary>
        /// The FID v2 identifier.
        /// </summary>
        [DataMember]
        public string FIDv2Identifier
        {
            get
            {
                return _fidv2Identifier;
            }
            set
            {
                _fidv2Identifier = value;
            }
        }

        /// <summary>
        /// The private data of the FID v2 identifier.
        /// </summary>
        [DataMember]
        public string FIDv2PrivateData
        {
            get
            {
                return _fidv2PrivateData;
            }
            set
            {
                _fidv2PrivateData = value;
            }
        }

        /// <summary>
        /// The FID v1 identifier.
        /// </summary>
        [DataMember]
        public string FIDv1Identifier
        {
            get
            {
                return _fidv1Identifier;
            }
            set
            {
                _fidv1Identifier = value;
            }
        }

        /// <summary>
        /// The private data of the FID v1 identifier.
        /// </summary>
        [DataMember]
        public string FIDv1PrivateData
        {
            get
            {
                return _fidv1PrivateData;
            }
            set
            {
                _fidv1PrivateData = value;
            }
        }

        /// <summary>
        /// The MSID identifier.
        /// </summary>
        [DataMember]
        public string MSIDIdentifier
        {
            get
            {
                return _msidIdentifier;
            }
            set
            {
                _msidIdentifier = value;
            }
        }

        /// <summary>
        /// The private data of the MSID identifier.
        /// </summary>
        [DataMember]
        public string MSIDPrivateData
        {
            get
            {
                return _msidPrivateData;
            }
            set
            {
                _msidPrivateData = value;
            }
        }

        #endregion properties

        #region constructors

        public ToImportRecord()
        {
        } // constructor

        #endregion constructors
    } // ToImportRecord
}
