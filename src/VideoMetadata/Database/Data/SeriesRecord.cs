/*
 * Data contract for a series that adds no members of its own; what it serializes comes from its
 * bases, including BaseRecordCEVI's id and verify level.
 */
using System.Runtime.Serialization;

using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// A series of programs.
    /// </summary>
    [DataContract(Name = "SeriesRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class SeriesRecord : BaseRecordCEVI
    {
        #region constructors

        public SeriesRecord()
        {
        } // constructor

        #endregion constructors
    } // SeriesRecord
}
