/*
 * Holds one reader's settings together with either a tour name or a tour id, patrol date and label
 * list, depending on which constructor builds it. All fields except the label list can be changed
 * through properties afterwards; the list can only be supplied at construction.
 */
using System;
using System.Collections.Generic;
using PatrolMasterProxy;


namespace PatrolMaster3
{
    public class ReaderRecord
    {
        private string _readerId;
        private string _description;
        private int _batteryType;
        private int _backlightPct;
        private string _tourName;
        private int _tourId;
        private DateTime _dateToPatrol;
        private List<LabelRecord> _listLabels; 

        /// <summary>
        /// Name-based form: the tour id is set to 0, the patrol date stays at DateTime.MinValue and
        /// ListLabels stays null.
        /// </summary>
        public ReaderRecord(string readerId, string description, int batteryType, int backlightPct, string tourName)
        {
            _readerId = readerId;
            _description = description;
            _batteryType = batteryType;
            _backlightPct = backlightPct;
            _tourName = tourName;
            _tourId = 0;
        }

        /// <summary>
        /// Id-based form: TourName stays null, so callers must know which constructor produced a
        /// record before reading these fields.
        /// </summary>
        public ReaderRecord(string readerId, string description, int batteryType, int backlightPct, int tourId, DateTime date, List<LabelRecord> labelList)
        {
            _readerId = readerId;
            _description = description;
            _batteryType = batteryType;
            _backlightPct = backlightPct;
            _tourId = tourId;
            _dateToPatrol = date;
            // The caller's list reference is kept, so later changes to that list show up in
            // ListLabels.
            _listLabels = labelList;
        }

        public int TourId
        {
            get { return _tourId; }
            set { _tourId = value; }
        }

        public string ReaderId
        {
            get { return _readerId; }
            set { _readerId = value; }
        }

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public string TourName
        {
            get { return _tourName; }
            set { _tourName = value; }
        }

        public int BatteryType
        {
            get { return _batteryType; }
            set { _batteryType = value; }
        }

        public int BacklightPct
        {
            get { return _backlightPct; }
            set { _backlightPct = value; }
        }

        public DateTime DateToPatrol
        {
            get { return _dateToPatrol; }
            set { _dateToPatrol = value; }
        }

        /// <summary>
        /// There is no setter, but the returned list can still be modified in place by any holder
        /// of it.
        /// </summary>
        public List<LabelRecord> ListLabels
        {
            get { return _listLabels; }
        }


        
    }
}
