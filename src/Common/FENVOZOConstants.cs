namespace EltaTo.FENVOZO
{
	/// <summary>
	/// Constants shared by the data contracts of all parts.
	/// </summary>
	public static class FENVOZOConstants
	{
		/// <summary>
		/// The data contract namespace of the records.
		/// </summary>
		public const string NAMESPACE = "http://www.alvotor.com/ams/2012";
	}
}
