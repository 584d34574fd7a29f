/*
 * Holds one event as a date, an event type number, a reader id, a card code and the guard on duty.
 * All five values are set by the constructor and can be changed later through plain get/set
 * properties. Nothing is validated or read from a database here.
 */
using System;
using System.Data.SqlClient;

namespace PatrolMaster3
{
    class PatrolMaster2EventRecord
    {
        private DateTime _date = new DateTime();
        private int _eventTypeId = 0;
        private string _readerId = "";
        private string _cardCode = "";
        private string _guardOnDuty = "";

        /// <summary>
        /// This is the only constructor, so the field initializers are always overwritten. Null
        /// strings are stored exactly as passed.
        /// </summary>
        public PatrolMaster2EventRecord(DateTime date, int eventTypeId, string readerId, string cardCode, string guardOnDuty)
        {
            _date = date;
            _eventTypeId = eventTypeId;
            _readerId = readerId;
            _cardCode = cardCode;
            _guardOnDuty = guardOnDuty;
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }
        /// <summary>
        /// The event type is a raw int, and no set of allowed values is enforced here.
        /// </summary>
        public int EventTypeId
        {
            get
            {
                return _eventTypeId;
            }
            set
            {
                _eventTypeId = value;
            }
        }
        public string ReaderId
        {
            get
            {
                return _readerId;
            }
            set
            {
                _readerId = value;
            }
        }
        public string CardCode
        {
            get
            {
                return _cardCode;
            }
            set
            {
                _cardCode = value;
            }
        }
        public string GuardOnDuty
        {
            get
            {
                return _guardOnDuty;
            }
            set
            {
                _guardOnDuty = value;
            }
        }
    }
}
