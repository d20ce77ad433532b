/*
 * Carries filter criteria for a license query as a data contract: a software serial number and a
 * keyword to match, a disabled-only flag and the sort direction.
 */
using System.Runtime.Serialization;

using EltaTo.FENVOZO.Common.Database.Data.Base;



namespace EltaTo.FENVOZO.Licensing.Database.FilterParameters
{
	[DataContract(Name = "OMSLicenseV2FilterParameters", Namespace = FENVOZOConstants.NAMESPACE)]
	public class OMSLicenseV2FilterParameters
	{

		/// <summary>
		/// Both match strings default to null; OnlyDisabled defaults to false and SortAscending to
		/// true.
		/// </summary>
		private string _matchSwSerialNo;
		[DataMember]
		public string MatchSwSerialNo
		{
			get { return _matchSwSerialNo; }
			set { _matchSwSerialNo = value; }
		}

		private string _matchKeyword;
		[DataMember]
		public string MatchKeyword
		{
			get { return _matchKeyword; }
			set { _matchKeyword = value; }
		}

		private bool _onlyDisabled = false;
		[DataMember]
		public bool OnlyDisabled
		{
			get { return _onlyDisabled; }
			set { _onlyDisabled = value; }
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
