using Alvotor.Utilities.ConfigurationSerializer;
using ElderaUtilities;

namespace EltaTo.FENVOZO.VideoMetadata
{
    /// <summary>
    /// What 2D or 3D data the video contains (2D, 3D or 2D and 3D).
    /// </summary>
    public enum DimensionsPresent
    {
        /// <summary>
        /// Video contains 2D data.
        /// </summary>
        Two,

        /// <summary>
        /// Video contains 3D data.
        /// </summary>
        Three,

        /// <summary>
        /// Video contains both 2D and 3D data.
        /// </summary>
        TwoAndThree
    }
}
