/*
 * Data contract for a program that adds no members of its own; what it serializes comes from its
 * bases, including BaseRecordCEVI's id and verify level.
 */
using System.Runtime.Serialization;

using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// A program.
    /// </summary>
    [DataContract(Name = "ProgramRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ProgramRecord : BaseRecordCEVI
    {
        #region constructors

        public ProgramRecord()
        {
        } // constructor

        #endregion constructors
    } // ProgramRecord
}
