/*
 * Declares three enumerations for the licensing code. The first two are WCF data contracts in a
 * shared namespace, so they can travel in service messages. The third is a plain enum with no
 * contract attributes.
 */
using System.Runtime.Serialization;


namespace EltaTo.FENVOZO.Licensing
{
    /// <summary>
    /// Every member carries EnumMember, so DataContractSerializer writes members by name. Renaming
    /// a member changes the wire form, while changing a number only affects integer casts. The
    /// values skip from 0x010 to 0x014 and later jump again, so the range is not dense.
    /// </summary>
    [DataContract( Name = "OMSModel", Namespace = "http://www.alvotor.com/ams/2012" )]
    public enum OMSModel
    {
        /// <summary>
        /// Zero is the default for an unset field, so an unassigned model reads as Unknown.
        /// </summary>
        [EnumMember]
        Unknown = 0x000,
        [EnumMember]
        OMS1 = 0x001,
        [EnumMember]
        OMS2 = 0x002,
        [EnumMember]
        OMS3 = 0x003,
        [EnumMember]
        OMS0 = 0x004,
        [EnumMember]
        OMS0_W = 0x005,
        [EnumMember]
        OMS0_A = 0x006,
        [EnumMember]
        OMS0_WA = 0x007,
        [EnumMember]
        OMP = 0x008,
        [EnumMember]
        OMP_W = 0x009,
        [EnumMember]
        OMP_A = 0x00A,
        [EnumMember]
        OMP_WA = 0x00B,
        [EnumMember]
        SIGNATURE = 0x00C,
        [EnumMember]
        ELITE = 0x00D,
        [EnumMember]
        OWP_2 = 0x00E,
        [EnumMember]
        WA_50 = 0x00F,
        [EnumMember]
        OBS = 0x010,
        [EnumMember]
        PFS = 0x014,
        [EnumMember]
        Solo = 0x15,
        [EnumMember]
        Duet = 0x16,
        [EnumMember]
        Quartet = 0x17,
        [EnumMember]
        AMP = 0x18,
        [EnumMember]
        PFS2 = 0x19,
        [EnumMember]
        Duet_Plus = 0x1A,
        [EnumMember]
        Nano = 0x1B,
        [EnumMember]
        CS200 = 0x1C,
        [EnumMember]
        CS100 = 0x28,
        [EnumMember]
        CS300 = 0x29,
        [EnumMember]
        MS3 = 0x32,
        [EnumMember]
        MS1 = 0x33,
        [EnumMember]
        MS1A = 0x34,
        [EnumMember]
        OASASI = 0x46
    }

    /// <summary>
    /// The contract name has no underscore, so service callers see OMSOEMID rather than the C# type
    /// name.
    /// </summary>
    [DataContract(Name = "OMSOEMID", Namespace = "http://www.alvotor.com/ams/2012")]
    public enum OMS_OEMID
    {
        [EnumMember]
        FusionResearch = 0x00,
        [EnumMember]
        Definitive = 0x01,
        [EnumMember]
        Polk = 0x02,
        [EnumMember]
        RTI = 0x03,
        [EnumMember]
        OriginAcoustics = 0x04
    }

    public enum LicenseCondition
    {
        /// <summary>
        /// Zero makes Unparsable the value of any condition that was never assigned.
        /// </summary>
        Unparsable = 0x000,
        OK = 0x001,
        Disabled = 0x002,
        ExpiredByServer = 0x003,
        ExpiredByAgent = 0x004,
        IncorrectHardware = 0x005,
    }
}
