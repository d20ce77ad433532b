/*
 * Data contract for an L-1 disc that adds no members of its own; what it serializes comes from its
 * bases, including BaseRecordCEVI's id and verify level.
 */
using System.Runtime.Serialization;

using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// An L-1 disc.
    /// </summary>
    [DataContract(Name = "L1DiscRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class L1DiscRecord : BaseRecordCEVI
    {
        #region constructors

        public L1DiscRecord()
        {
        } // constructor

        #endregion constructors
    } // L1DiscRecord
}
