/*
 * Decodes a 4-byte route entry: hour and minute of the visit, then the label id, high byte first.
 */
using System;

namespace PatrolMasterProxy
{
    public class RouteRecord
    {
        private DateTime _timeOfVisit;
        private short _labelId;

        public RouteRecord(byte[] rRecord)
        {
            // For 0xFF the time stays DateTime's default, which reads the same as a visit at
            // 00:00.
            if (rRecord[0] != 0xFF)
            {
                _timeOfVisit = new DateTime(1,1,1,rRecord[0],rRecord[1],0);
            }
            // Bytes 01 02 give label 258.
            _labelId = (short)(256 * rRecord[2] + rRecord[3]);
        }

        public RouteRecord()
        {
            _timeOfVisit = DateTime.Now;
            _labelId = 0;
        }

        public short LabelID
        {
            get { return _labelId;  }
            set {_labelId = value ;}
        }
        public DateTime TimeOfVisit
        {
            get { return _timeOfVisit; }
            set {_timeOfVisit = value ;}
        }
    }
}
