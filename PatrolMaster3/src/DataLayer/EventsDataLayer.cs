/*
 * Reads card-read events for a single reader from the EventsHistory, Cards and CardTypes tables
 * over OleDb and returns them as lists of PatrolMasterEvent. Four private helpers run one query
 * each; they differ only in whether rows are limited to a date range and whether the card type
 * must equal or differ from the given value. The public methods are thin wrappers that pick a
 * helper and a fixed card-type number. Every helper uses the shared DbCon connection, calls
 * TryOpenConnection before executing, and leaves the connection as it found it after the reader is
 * disposed.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using PatrolMaster3.BusinessObjects;


namespace PatrolMaster3.DataLayer
{
    /// <summary>
    /// Implements IEventsDataLayer by mapping each interface method onto one of the four query
    /// helpers below.
    /// </summary>
    public class EventsDataLayer : AbcDataLayer, IEventsDataLayer
    {
        /// <summary>
        /// Connection shared by every query in this class; it must be assigned before any public
        /// method is called, since each helper binds its command to it.
        /// </summary>
        public override OleDbConnection DbCon { get; set; }
        /// <summary>
        /// Returns events for the reader whose card type equals type and whose EventsHistory.Date
        /// lies between dateFrom and dateTo, both ends inclusive; a fresh list is built on each
        /// call and is empty when no rows match.
        /// </summary>
        private List<PatrolMasterEvent> GetReaderEventsFromPeriod(int type, PatrolMasterReader patrolReader,DateTime dateFrom,DateTime dateTo)
        {
            var listOfEvents = new List<PatrolMasterEvent>();
            // The inner joins drop any event whose CardCode has no Cards row, or whose card type
            // has no CardTypes row, so such events never appear in the result.
            const string sqlSelect =
                 @"SELECT EventsHistory.Date As VisitDate, EventsHistory.Time, EventsHistory.EventTypeID AS EvTypeId, 
                         EventsHistory.ReaderID, EventsHistory.CardCode As CardCode, CardTypes.CardType FROM 
                        (CardTypes INNER JOIN Cards ON CardTypes.CardType = Cards.CardType) INNER JOIN EventsHistory ON Cards.CardCode = EventsHistory.CardCode
                        WHERE (EventsHistory.ReaderID=@RDR) AND (((EventsHistory.Date)>=@DTFROM) AND (EventsHistory.Date)<=@DTTO) 
                        AND ((CardTypes.CardType)=@CRDTYPE)";
                        
            using (var command = new OleDbCommand(sqlSelect))
            {
                // OleDb binds parameters by their position, not their name, so these Add calls
                // must stay in the same order as the placeholders in the SQL: reader, from-date,
                // to-date, card type.
                command.Parameters.Add("@RDR", OleDbType.Char).Value = patrolReader.ReaderId;
                command.Parameters.Add("@DTFROM", OleDbType.Date).Value = dateFrom;
                command.Parameters.Add("@DTTO", OleDbType.Date).Value = dateTo;
                command.Parameters.Add("@CRDTYPE", OleDbType.Integer).Value = type;
                command.Connection = DbCon;
                // The command is bound to DbCon first, so the connection it needs to open is the
                // shared one; the command is executed only after this call.
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        // Only the date, event type and card code are copied into the event; the
                        // other selected columns are not read.
                        var dateEvent = DateTime.Parse(reader["VisitDate"].ToString());
                        var eventType = short.Parse(reader["EvTypeId"].ToString());
                        var cardCode = reader["CardCode"].ToString();
                        
                        listOfEvents.Add(new PatrolMasterEvent() { EventDate = dateEvent, EventTypeId = eventType, CardCode = cardCode });
                    }
                    // Returning inside both using blocks disposes the reader and then the command,
                    // but the shared connection stays as it is for the next query.
                    return listOfEvents;
                }
            }
        }

        /// <summary>
        /// Same query and row mapping as GetReaderEventsFromPeriod, except that the card-type test
        /// is inverted, so it keeps every card type except the given one.
        /// </summary>
        private List<PatrolMasterEvent> GetReaderEventsFromPeriodExceptFor(int type, PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo)
        {
            var listOfEvents = new List<PatrolMasterEvent>();
            const string sqlSelect =
                 @"SELECT EventsHistory.Date As VisitDate, EventsHistory.Time, EventsHistory.EventTypeID AS EvTypeId, 
                         EventsHistory.ReaderID, EventsHistory.CardCode As CardCode, CardTypes.CardType FROM 
                        (CardTypes INNER JOIN Cards ON CardTypes.CardType = Cards.CardType) INNER JOIN EventsHistory ON Cards.CardCode = EventsHistory.CardCode
                        WHERE (EventsHistory.ReaderID=@RDR) AND (((EventsHistory.Date)>=@DTFROM) AND (EventsHistory.Date)<=@DTTO) 
                        AND ((CardTypes.CardType)<>@CRDTYPE)";

            using (var command = new OleDbCommand(sqlSelect))
            {
                // Parameter order again follows the placeholders, because OleDb binds by position.
                command.Parameters.Add("@RDR", OleDbType.Char).Value = patrolReader.ReaderId;
                command.Parameters.Add("@DTFROM", OleDbType.Date).Value = dateFrom;
                command.Parameters.Add("@DTTO", OleDbType.Date).Value = dateTo;
                command.Parameters.Add("@CRDTYPE", OleDbType.Integer).Value = type;
                command.Connection = DbCon;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        var dateEvent = DateTime.Parse(reader["VisitDate"].ToString());
                        var eventType = short.Parse(reader["EvTypeId"].ToString());
                        var cardCode = reader["CardCode"].ToString();

                        listOfEvents.Add(new PatrolMasterEvent() { EventDate = dateEvent, EventTypeId = eventType, CardCode = cardCode });
                    }
                    return listOfEvents;
                }
            }
        }

        /// <summary>
        /// Returns all events for the reader with the given card type, with no date limit, so the
        /// result covers the reader's whole stored history.
        /// </summary>
        private List<PatrolMasterEvent> GetReaderEvents(int type, PatrolMasterReader patrolReader)
        {
            var listOfEvents = new List<PatrolMasterEvent>();
            const string sqlSelect =
                 @"SELECT EventsHistory.Date As VisitDate, EventsHistory.Time, EventsHistory.EventTypeID AS EvTypeId, 
                         EventsHistory.ReaderID, EventsHistory.CardCode As CardCode, CardTypes.CardType FROM 
                        (CardTypes INNER JOIN Cards ON CardTypes.CardType = Cards.CardType) INNER JOIN EventsHistory ON Cards.CardCode = EventsHistory.CardCode
                        WHERE ((EventsHistory.ReaderID=@RDR) AND  (CardTypes.CardType=@CRDTYPE))";

            using (var command = new OleDbCommand(sqlSelect))
            {
                // Only two placeholders exist here, reader first and card type second, and the Add
                // calls follow that order.
                command.Parameters.Add("@RDR", OleDbType.Char).Value = patrolReader.ReaderId;
                command.Parameters.Add("@CRDTYPE", OleDbType.Integer).Value = type;
                command.Connection = DbCon;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        var dateEvent = DateTime.Parse(reader["VisitDate"].ToString());
                        var eventType = short.Parse(reader["EvTypeId"].ToString());
                        var cardCode = reader["CardCode"].ToString();
                        listOfEvents.Add(new PatrolMasterEvent() { EventDate = dateEvent, EventTypeId = eventType, CardCode = cardCode });
                    }
                    return listOfEvents;
                }
            }
        }

        /// <summary>
        /// Same as GetReaderEvents but keeps every card type other than type, again with no date
        /// limit.
        /// </summary>
        private List<PatrolMasterEvent> GetReaderEventsExceptFor(int type, PatrolMasterReader patrolReader)
        {
            var listOfEvents = new List<PatrolMasterEvent>();
            const string sqlSelect =
                 @"SELECT EventsHistory.Date As VisitDate, EventsHistory.Time, EventsHistory.EventTypeID AS EvTypeId, 
                         EventsHistory.ReaderID, EventsHistory.CardCode As CardCode, CardTypes.CardType FROM 
                        (CardTypes INNER JOIN Cards ON CardTypes.CardType = Cards.CardType) INNER JOIN EventsHistory ON Cards.CardCode = EventsHistory.CardCode
                        WHERE ((EventsHistory.ReaderID=@RDR) AND (CardTypes.CardType<>@CRDTYPE))";

            using (var command = new OleDbCommand(sqlSelect))
            {
                command.Parameters.Add("@RDR", OleDbType.Char).Value = patrolReader.ReaderId;
                command.Parameters.Add("@CRDTYPE", OleDbType.Integer).Value = type;
                command.Connection = DbCon;
                this.TryOpenConnection();
                using (var reader = command.ExecuteReader())
                {
                    while (reader != null && reader.Read())
                    {
                        var dateEvent = DateTime.Parse(reader["VisitDate"].ToString());
                        var eventType = short.Parse(reader["EvTypeId"].ToString());
                        var cardCode = reader["CardCode"].ToString();
                        listOfEvents.Add(new PatrolMasterEvent() { EventDate = dateEvent, EventTypeId = eventType, CardCode = cardCode });
                    }
                    return listOfEvents;
                }
            }
        }

        /// <summary>
        /// Date-bounded events for card type 1 on this reader; both dates are passed straight
        /// through as inclusive bounds.
        /// </summary>
        public List<PatrolMasterEvent> GetGuardsLogins(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo)
        {
            var listOfGuardsLogins = GetReaderEventsFromPeriod(1, patrolReader,dateFrom,dateTo);
            if (listOfGuardsLogins == null)
                return null;
            return listOfGuardsLogins; 
        }
        /// <summary>
        /// Date-bounded events for card type 2 on this reader.
        /// </summary>
        public List<PatrolMasterEvent> GetControlPointsReads(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo)
        {
            var listOfCpsReads = GetReaderEventsFromPeriod(2, patrolReader, dateFrom, dateTo);
            if (listOfCpsReads == null)
                return null;
            return listOfCpsReads;
        }

        /// <summary>
        /// Date-bounded events for card type 4 on this reader.
        /// </summary>
        public List<PatrolMasterEvent> GetSpecialCardsReads(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo)
        {
            var listOfSpecialCardsReads = GetReaderEventsFromPeriod(4, patrolReader, dateFrom, dateTo);
            if (listOfSpecialCardsReads == null)
                return null;
            return listOfSpecialCardsReads;
        }

        /// <summary>
        /// Date-bounded events for card type 99 on this reader.
        /// </summary>
        public List<PatrolMasterEvent> GetUnknownCardsReads(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo)
        {
            var listOfUnknownCode = GetReaderEventsFromPeriod(99, patrolReader, dateFrom, dateTo);
            if (listOfUnknownCode == null)
                return null;
            return listOfUnknownCode;
        }

        /// <summary>
        /// Date-bounded events on this reader for every card type except 1, so the result and
        /// GetGuardsLogins for the same arguments split the range's joined events between them.
        /// </summary>
        public List<PatrolMasterEvent> GetReadsExceptGuardsLogins(PatrolMasterReader patrolReader, DateTime dateFrom, DateTime dateTo)
        {
            var listOfEvents = GetReaderEventsFromPeriodExceptFor(1, patrolReader, dateFrom, dateTo);
            if (listOfEvents == null)
                return null;
            return listOfEvents;
        }

        /// <summary>
        /// Events for card type 1 on this reader across all dates.
        /// </summary>
        public List<PatrolMasterEvent> GetAllGuardsLogins(PatrolMasterReader rdr)
        {
            var listOfGuardsLogins = GetReaderEvents(1,rdr);
            if (listOfGuardsLogins == null)
                return null;
            return listOfGuardsLogins;
        }

        /// <summary>
        /// Events for card type 2 on this reader across all dates.
        /// </summary>
        public List<PatrolMasterEvent> GetAllControlPointsReads(PatrolMasterReader rdr)
        {
            var listOfCpsReads = GetReaderEvents(2, rdr);
            if (listOfCpsReads == null)
                return null;
            return listOfCpsReads;
        }

        /// <summary>
        /// Events for card type 4 on this reader across all dates.
        /// </summary>
        public List<PatrolMasterEvent> GetAllSpecialCardsReads(PatrolMasterReader rdr)
        {
            var listOfSpecialCardsReads = GetReaderEvents(4, rdr);
            if (listOfSpecialCardsReads == null)
                return null;
            return listOfSpecialCardsReads;
        }

        /// <summary>
        /// Events for card type 99 on this reader across all dates.
        /// </summary>
        public List<PatrolMasterEvent> GetAllUnknownCardsReads(PatrolMasterReader rdr)
        {
            var listOfUnknownCode = GetReaderEvents(99, rdr);
            if (listOfUnknownCode == null)
                return null;
            return listOfUnknownCode;
        }

        /// <summary>
        /// Events for every card type except 1 on this reader across all dates, the undated
        /// counterpart of GetReadsExceptGuardsLogins.
        /// </summary>
        public List<PatrolMasterEvent> GetAllReadsExceptGuardsLogins(PatrolMasterReader rdr)
        {
            var listOfEvents = GetReaderEventsExceptFor(1, rdr);
            if (listOfEvents == null)
                return null;
            return listOfEvents;
        }
    }
}
