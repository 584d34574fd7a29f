/*
 * Carries one events-history entry (its time, event type id, reader id, card code and guard on
 * duty) as mutable values set by the constructor and changeable through the properties.
 */
using System;

namespace PatrolMaster3
{
    /// <summary>
    /// Plain holder for one events-history row; it performs no validation, so null strings are
    /// kept as given.
    /// </summary>
    public class EvHistoryRecord
    {
        private DateTime _date;
        private Int32 _eventTypeId;
        private String _readerId;
        private String _cardCode;
        private String _guardOnDuty;

        /// <summary>
        /// Arguments are stored exactly as passed, in this order.
        /// </summary>
        public EvHistoryRecord(DateTime date, Int32 eventTypeId, String readerId, String cardCode, String guardOnDuty)
        {
            _date = date;
            _eventTypeId = eventTypeId;
            _readerId = readerId;
            _cardCode = cardCode;
            _guardOnDuty = guardOnDuty;
        }

        public DateTime Date { get { return _date; } set { _date = value; } }
        public Int32 EventTypeId { get { return _eventTypeId; } set { _eventTypeId = value; } }
        public String ReaderId { get { return _readerId; } set { _readerId = value; } }
        public String CardCode { get { return _cardCode; } set { _cardCode = value; } }
        public String GuardOnDuty { get { return _guardOnDuty; } set { _guardOnDuty = value; } }
    }
}
