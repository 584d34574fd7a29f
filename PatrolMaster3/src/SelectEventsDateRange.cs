using System;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// Asks for the days whose events are exported, both included.
    /// </summary>
    public class SelectEventsDateRange : PromptForm
    {
        private readonly DateTimePicker _dateFrom;
        private readonly DateTimePicker _dateTo;

        public SelectEventsDateRange() : this("Select Events Date Range")
        {
        }

        protected SelectEventsDateRange(string caption) : base(caption)
        {
            _dateFrom = AddField("Date From", new DateTimePicker());
            _dateTo = AddField("Date To", new DateTimePicker());
        }

        public DateTime DateFrom
        {
            get { return _dateFrom.Value.Date; }
        }

        /// <summary>
        /// The last second of the chosen day.
        /// </summary>
        public DateTime DateTo
        {
            get { return _dateTo.Value.Date.AddDays(1).AddSeconds(-1); }
        }
    }
}
