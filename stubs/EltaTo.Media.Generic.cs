// A small replacement for the outside library EltaTo.Media.Generic, written from this code's
// calls: the aspect ratio, audience rating and medium kind enums, the release date record and the
// aspect ratio's short text. Each enum's unset member is 0.
using System.Runtime.Serialization;

namespace EltaTo.Media.Generic
{
    /// <summary>
    /// The aspect ratio of a picture.
    /// </summary>
    public enum AspectRatio
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// 4:3.
        /// </summary>
        Ratio4x3,
        /// <summary>
        /// 16:9.
        /// </summary>
        Ratio16x9,
        /// <summary>
        /// 1.85:1.
        /// </summary>
        Ratio185x1,
        /// <summary>
        /// 2.35:1.
        /// </summary>
        Ratio235x1
    }

    /// <summary>
    /// The audience rating of a video.
    /// </summary>
    public enum AudienceRating
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Unknown = 0,
        G,
        PG,
        PG13,
        R,
        NC17
    }

    /// <summary>
    /// The kind of a medium.
    /// </summary>
    public enum MediumKind
    {
        /// <summary>
        /// Not set.
        /// </summary>
        Unknown = 0,
        DVD,
        BluRay,
        HDDVD
    }

    /// <summary>
    /// A release date whose parts may be 0 when unknown.
    /// </summary>
    [DataContract(Name = "ReleaseDate", Namespace = "http://www.alvotor.com/ams/2012")]
    public class ReleaseDate
    {
        private int _year;
        private int _month;
        private int _day;

        /// <summary>
        /// Creates a release date from its parts.
        /// </summary>
        public ReleaseDate(int year, int month, int day)
        {
            _year = year;
            _month = month;
            _day = day;
        }

        /// <summary>
        /// The year, or 0.
        /// </summary>
        [DataMember]
        public int Year
        {
            get { return _year; }
            set { _year = value; }
        }

        /// <summary>
        /// The month, or 0.
        /// </summary>
        [DataMember]
        public int Month
        {
            get { return _month; }
            set { _month = value; }
        }

        /// <summary>
        /// The day, or 0.
        /// </summary>
        [DataMember]
        public int Day
        {
            get { return _day; }
            set { _day = value; }
        }
    }

    /// <summary>
    /// A static helper class for the AspectRatio enum.
    /// </summary>
    public static class AspectRatioHelper
    {
        /// <summary>
        /// Returns the short text of <paramref name="aspectRatio"/>, such as "16:9"; "" when unset.
        /// </summary>
        public static string ToShortString(AspectRatio aspectRatio)
        {
            switch (aspectRatio)
            {
                case AspectRatio.Ratio4x3: return "4:3";
                case AspectRatio.Ratio16x9: return "16:9";
                case AspectRatio.Ratio185x1: return "1.85:1";
                case AspectRatio.Ratio235x1: return "2.35:1";
                default: return "";
            }
        }
    }
}
