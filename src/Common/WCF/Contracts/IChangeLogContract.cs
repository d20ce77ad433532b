using System;
using System.Collections.Generic;
using System.ServiceModel;

using EltaTo.FENVOZO.Common.Database.Data;
using EltaTo.FENVOZO.Common.Database.FilterParameters;

namespace EltaTo.FENVOZO.Common.WCF.Contracts
{
    /// <summary>
    /// Contract for WCF service dealing with changelog objects.
    /// </summary>
    [ServiceContract( Namespace = "http://www.alvotor.com/ams/2012/08" )]
    public interface IChangeLogContract
    {
        /// <summary>
        /// Retreives specific changelog record based on a change id.
        /// </summary>
        /// <param name="token">User token.</param>
        /// <param name="id">The change id.</param>
        /// <returns>ChangeLogRecord corresponding to id.</returns>
        [OperationContract]
        ChangeLogRecord ChangeLog_Fetch( string token, long id );

        /// <summary>
        /// Retreives a range of change logs.
        /// </summary>
        /// <param name="token">User token.</param>
        /// <param name="index">The first index to be returned from the complete query of all changes.</param>
        /// <param name="count">The total number of change requests to fetch in the query, assuming they are available.</param>
        /// <param name="total">Receives the total number of changes in the database.</param>
        /// <param name="filterParams">ChangeLogFilterParameters for querying.</param>
        /// <returns>List of ChngeLogRecords that match the various filters in filterParams.</returns>
        [OperationContract]
        List<ChangeLogRecord> ChangeLog_List(string token, int index, int count, out int total, ChangeLogFilterParameters filterParams);

        /// <summary>
        /// Deletes a range of change logs.
        /// </summary>
        /// <param name="token">User token.</param>
        /// <param name="startDate">Deletes logs starting at startDate.</param>
        /// <param name="endDate">Deletes logs ending on endDate.</param>
        [OperationContract]
        void ChangeLog_Delete(string token, DateTime startDate, DateTime endDate);
    }
}
