/*
 * Carries filter criteria for a request history query as a data contract. It holds match strings
 * for software key, license type, IP address and status, a minimum count of distinct IPs per
 * software key, and the sort direction.
 */
using System.Runtime.Serialization;

using EltaTo.FENVOZO.Common.Database.Data.Base;



namespace EltaTo.FENVOZO.Licensing.Database.FilterParameters
{
	[DataContract(Name = "LicenseRequestHistoryFilterParameters", Namespace = FENVOZOConstants.NAMESPACE)]
	public class LicenseRequestHistoryFilterParameters
	{

		/// <summary>
		/// The match strings default to null, the minimum count defaults to 0, and SortAscending
		/// defaults to true.
		/// </summary>
		private string _matchSoftwareKey;
		[DataMember]
		public string MatchSoftwareKey
		{
			get { return _matchSoftwareKey; }
			set { _matchSoftwareKey = value; }
		}

		private string _matchLicenseType;
		[DataMember]
		public string MatchLicenseType
		{
			get { return _matchLicenseType; }
			set { _matchLicenseType = value; }
		}

		private string _matchIPAddress;
		[DataMember]
		public string MatchIPAddress
		{
			get { return _matchIPAddress; }
			set { _matchIPAddress = value; }
		}

		private string _matchStatus;
		[DataMember]
		public string MatchStatus
		{
			get { return _matchStatus; }
			set { _matchStatus = value; }
		}

		private int _minimumUniqueIPsPerSoftwareKey = 0;
		[DataMember]
		public int MinimumUniqueIPsPerSoftwareKey
		{
			get { return _minimumUniqueIPsPerSoftwareKey; }
			set { _minimumUniqueIPsPerSoftwareKey = value; }
		}

		private bool _sortAscending = true;
		[DataMember]
		public bool SortAscending
		{
			get { return _sortAscending; }
			set { _sortAscending = value; }
		}

	}
}
