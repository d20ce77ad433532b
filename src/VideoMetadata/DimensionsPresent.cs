using Alvotor.Utilities.ConfigurationSerializer;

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
        Two = 2,

        /// <summary>
        /// Video contains 3D data.
        /// </summary>
        Three = 1,

        /// <summary>
        /// Video contains both 2D and 3D data.
        /// </summary>
        TwoAndThree = 3
    }
}
