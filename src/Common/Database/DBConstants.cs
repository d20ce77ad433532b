/*
 * Shared database names and count limits; the count limits are mutable static fields, not
 * constants, so they can change at run time.
 */
namespace EltaTo.FENVOZO.Common.Database
{
	public static class DBConstants
	{

		public const string DBASE_NAME_LICENSE = "dbFENVOZOLicensing";

		public const string DBASE_NAME_VIDEOMETADATA = "dbFENVOZOVideoMetadata";

		public const int MAX_VERIFY_LEVEL = 1000;

		public static int MAXCOUNT = 100;
		public static int MAX_IDENTIFY_COUNT = 10;
		public static int DEFAULT_IDENTIFY_COUNT = 10;

	}
}
