using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PatrolMasterProxy;

namespace PatrolMaster3
{
    /// <summary>
    /// Reads back from the reader's memory the events of a date range, deleted ones included.
    /// </summary>
    public class RestoreEvents : PromptForm
    {
        private const int MaxOffset = 32640;
        private readonly Patrol2Lcd _reader;
        private readonly DateTimePicker _dateFrom;
        private readonly DateTimePicker _dateTo;
        private readonly CheckBox _knownCards;
        private EventRecord[] _events;

        public RestoreEvents(Patrol2Lcd reader) : base("Restore Events")
        {
            _reader = reader;
            _dateFrom = AddField("Date From", new DateTimePicker());
            _dateTo = AddField("Date To", new DateTimePicker());
            _knownCards = AddField("Known Cards", new CheckBox());
        }

        public DateTime DateFrom
        {
            get { return _dateFrom.Value.Date; }
        }

        public DateTime DateTo
        {
            get { return _dateTo.Value.Date.AddDays(1).AddSeconds(-1); }
        }

        public bool KnownCards
        {
            get { return _knownCards.Checked; }
        }

        public EventRecord[] EventsFromReader
        {
            get { return _events; }
        }

        protected override bool Accept()
        {
            List<EventRecord> events = new List<EventRecord>();
            for (int offset = 0; offset <= MaxOffset; offset += 255)
            {
                EventRecord[] block = _reader.ReadEvents(0, (short)offset);
                if (block.Length == 0)
                {
                    break;
                }
                foreach (EventRecord record in block)
                {
                    if (record.IsCorrect && record.EventDate >= DateFrom && record.EventDate <= DateTo)
                    {
                        events.Add(record);
                    }
                }
            }
            _events = events.ToArray();
            return true;
        }
    }
}
