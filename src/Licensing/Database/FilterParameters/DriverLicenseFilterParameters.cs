/*
 * Carries filter criteria for a license query as a data contract: a keyword, a redeemed product
 * name, an optional redeemed date range and a sort direction.
 */
using System;
using System.Runtime.Serialization;

using EltaTo.FENVOZO.Common.Database.Data.Base;



namespace EltaTo.FENVOZO.Licensing.Database.FilterParameters
{
	[DataContract(Name = "DriverLicenseFilterParameters", Namespace = FENVOZOConstants.NAMESPACE)]
	public class DriverLicenseFilterParameters
	{


		private string _matchKeyword;
		[DataMember]
		public string MatchKeyword
		{
			get { return _matchKeyword; }
			set { _matchKeyword = value; }
		}

		private string _redeemedProductName = "";
		[DataMember]
		public string RedeemedProductName
		{
			get { return _redeemedProductName; }
			set { _redeemedProductName = value; }
		}

		/// <summary>
		/// RedeemedDate is a flag kept apart from the range and defaults to false. The range
		/// defaults run from DateTime.MinValue to DateTime.MaxValue, so an untouched range covers
		/// every date.
		/// </summary>
		private bool _redeemedDate = false;
		[DataMember]
		public bool RedeemedDate
		{
			get { return _redeemedDate; }
			set { _redeemedDate = value; }
		}

		private DateTime _redeemedStart = DateTime.MinValue;
		[DataMember]
		public DateTime RedeemedStart
		{
			get { return _redeemedStart; }
			set { _redeemedStart = value; }
		}

		private DateTime _redeemedStop = DateTime.MaxValue;
		[DataMember]
		public DateTime RedeemedStop
		{
			get { return _redeemedStop; }
			set { _redeemedStop = value; }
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
