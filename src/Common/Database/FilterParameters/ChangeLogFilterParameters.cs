using System.Runtime.Serialization;

namespace EltaTo.FENVOZO.Common.Database.FilterParameters
{
    /// <summary>
    /// The filter a change log listing takes.
    /// </summary>
    [DataContract(Name = "ChangeLogFilterParameters", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ChangeLogFilterParameters
    {
    }
}
