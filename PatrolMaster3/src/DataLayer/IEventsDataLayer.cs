/*
 * Contract for fetching a reader's events by category: guard logins, control point reads, special
 * card reads, unknown card reads, and every read except guard logins. Each category comes in two
 * forms, one limited to a dateFrom to dateTo range and a GetAll form that takes only the reader.
 * All ten methods return lists of PatrolMasterEvent.
 */
using System;
using System.Collections.Generic;
using PatrolMaster3.BusinessObjects;

namespace PatrolMaster3.DataLayer
{
    public interface IEventsDataLayer
    {
        List<PatrolMasterEvent> GetGuardsLogins(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo);
        List<PatrolMasterEvent> GetControlPointsReads(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo);
        List<PatrolMasterEvent> GetSpecialCardsReads(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo);
        List<PatrolMasterEvent> GetUnknownCardsReads(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo);
        List<PatrolMasterEvent> GetReadsExceptGuardsLogins(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo);
        List<PatrolMasterEvent> GetAllGuardsLogins(PatrolMasterReader rdr);
        List<PatrolMasterEvent> GetAllControlPointsReads(PatrolMasterReader rdr);
        List<PatrolMasterEvent> GetAllSpecialCardsReads(PatrolMasterReader rdr);
        List<PatrolMasterEvent> GetAllUnknownCardsReads(PatrolMasterReader rdr);
        List<PatrolMasterEvent> GetAllReadsExceptGuardsLogins(PatrolMasterReader rdr);
    }
}
