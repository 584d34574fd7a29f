/*
 * Once its date range is accepted, this dialog reads the reader's event memory block by block. It
 * keeps the correct records dated within that range, and the caller collects them through
 * EventsFromReader.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PatrolMasterProxy;

namespace PatrolMaster3
{
    /// <summary>
    /// Reads back from the reader's memory the events of a date range, deleted ones included.
    /// </summary>
    public class RestoreEvents : SelectEventsDateRange
    {
        private const int MaxOffset = 32640;
        private readonly Patrol2Lcd _reader;
        private readonly CheckBox _knownCards;
        private EventRecord[] _events;

        public RestoreEvents(Patrol2Lcd reader) : base("Restore Events")
        {
            _reader = reader;
            _knownCards = AddField("Known Cards", new CheckBox());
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
            // Offsets advance by 255 from 0 to 32640, which is at most 129 reads, and every offset
            // fits in short for the cast.
            for (int offset = 0; offset <= MaxOffset; offset += 255)
            {
                EventRecord[] block = _reader.ReadEvents(0, (short)offset);
                if (block.Length == 0)
                {
                    break;
                }
                foreach (EventRecord record in block)
                {
                    // Both ends of the range are inclusive; records failing IsCorrect are dropped.
                    if (record.IsCorrect && record.EventDate >= DateFrom && record.EventDate <= DateTo)
                    {
                        events.Add(record);
                    }
                }
            }
            // _events stays null until Accept runs.
            _events = events.ToArray();
            return true;
        }
    }
}
