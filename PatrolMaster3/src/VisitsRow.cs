/*
 * Holds one visit as a date and a card code, both settable after construction.
 */
using System;

namespace PatrolMaster3
{
    public class VisitsRow
    {
        DateTime _visitDate;
        string _cardCode;

        /// <summary>
        /// Defaults to the local current time, not UTC, and to an empty code rather than null.
        /// </summary>
        public VisitsRow()
        {
            _visitDate = DateTime.Now;
            _cardCode = string.Empty;
        }

        /// <summary>
        /// Stores both values unchecked, so a null code is returned as is by CardCode.
        /// </summary>
        public VisitsRow(DateTime d, string cCode)
        {
            _visitDate = d;
            _cardCode = cCode;
        }

        public string CardCode
        {
            get { return _cardCode; }
            set { _cardCode = value; }
        }

        public DateTime VisitDate
        {
            get { return _visitDate; }
            set { _visitDate = value; }
        }
    }
}
