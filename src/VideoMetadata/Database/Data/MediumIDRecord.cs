using System.Runtime.Serialization;

using EltaTo.FENVOZO.VideoMetadata.Database.Data.Base;

namespace EltaTo.FENVOZO.VideoMetadata.Database.Data
{
    /// <summary>
    /// A disc identifier of a medium.
    /// </summary>
    [DataContract(Name = "MediumIDRecord", Namespace = "http://www.alvotor.com/ams/2012")]
    public class MediumIDRecord : BaseIDRecord
    {
        #region constructors

        public MediumIDRecord()
        {
        } // constructor

        #endregion constructors
    } // MediumIDRecord
}
