/*
 * Serialized record that joins a medium to a cut and stores the aspect ratio used for that cut in
 * that medium. All values are stored as given, with no checks.
 */
using System.Runtime.Serialization;
using System.Text;

using EltaTo.Media.Generic;
using EltaTo.FENVOZO.Common.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    [DataContract(Name = "CutInMediumRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class CutInMediumRecord : BaseRecordCE
    {
        #region attributes

        private long _mediumId;
        private long _cutId;

        private AspectRatio _aspectRatio;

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

        #endregion properties

        #region constructors

        /// <summary>
        /// Leaves both ids at zero and AspectRatio at its default value.
        /// </summary>
        public CutInMediumRecord()
        {
        } // constructor

        /// <summary>
        /// Sets the three values through their properties; the ids are not checked, so zero or
        /// negative ids are accepted.
        /// </summary>
        public CutInMediumRecord(long mediumId, long cutId, AspectRatio aspectRatio)
        {
            MediumId = mediumId;
            CutId = cutId;
            AspectRatio = aspectRatio;
        } // constructor

        #endregion constructors

        #region methods

        /// <summary>
        /// Formats only the aspect ratio, taking its text from AspectRatioHelper.ToShortString, so
        /// the ids never appear in the output.
        /// </summary>
        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            buf.Append("Cut (in medium): ");
            buf.Append(AspectRatioHelper.ToShortString(AspectRatio));
            return buf.ToString();
        }

        #endregion methods
    } // CutInMediumRecord
}
