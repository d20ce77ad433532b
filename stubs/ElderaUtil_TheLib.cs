// A small replacement for the outside library ElderaUtil_TheLib, written from this code's calls:
// the one constant the driver licence records name.
namespace ElderaUtil_TheLib
{
    /// <summary>
    /// Constants shared by the data contracts.
    /// </summary>
    public static class CommonConstants
    {
        /// <summary>
        /// The data contract namespace of 2012.
        /// </summary>
        public const string NAMESPACE_2012 = "http://www.alvotor.com/ams/2012";
    }
}
