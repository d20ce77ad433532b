// A small replacement for the outside library EltaTo.Media.Video, written from this code's calls:
// the kinds of disc identifier.
namespace EltaTo.Media.Video
{
    /// <summary>
    /// The kind of a disc identifier.
    /// </summary>
    public enum DiscIDKind
    {
        FID_v3_ISO,
        FID_v3,
        FID_v2,
        FID_v1,
        MSID
    }
}
