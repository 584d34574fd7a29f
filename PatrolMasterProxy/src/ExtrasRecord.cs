/*
 * Decodes the reader's extras record: one byte each at offsets 0 to 5 gives version, release,
 * event limit, label limit, label size and the XT value, several scaled by a fixed factor. The
 * version then picks the waypoint and configuration-size limits.
 */
namespace PatrolMasterProxy
{
    public class ExtrasRecord
    {
        private byte _version;
        private byte _release;
        private int _maxevents;
        private short _maxlabel;
        private byte _labelsize;
        private int _xt;

        /// <summary>
        /// Several fields are stored scaled. A byte 2 of 4 means 1024 events, a byte 3 of 5 means
        /// 80 labels, and a byte 5 of 3 means 3000000.
        /// </summary>
        public ExtrasRecord(byte[] rawRecord)
        {
            // rawRecord must hold at least six bytes. Each field takes one unsigned byte, 0 to
            // 255, at a fixed offset.
            _version = Patrol2Lcd.SubArray(rawRecord, 0, 1)[0];
            _release = Patrol2Lcd.SubArray(rawRecord, 1, 1)[0];
            // Ranges from 0 to 65280 in steps of 256.
            _maxevents = Patrol2Lcd.SubArray(rawRecord, 2, 1)[0] * 256;
            // At most 255 × 16 = 4080, which fits a short.
            _maxlabel = (short)(Patrol2Lcd.SubArray(rawRecord, 3, 1)[0] * 16);
            _labelsize = Patrol2Lcd.SubArray(rawRecord, 4, 1)[0];
            // At most 255000000, within int range.
            _xt = Patrol2Lcd.SubArray(rawRecord, 5, 1)[0] * 1000000;
        }
        public byte Version
        {
            get { return _version; }
        }

        public byte Release
        {
            get { return _release; }
        }
        public int MaxEvents
        {
            get { return _maxevents; }
        }
        public short MaxLabel
        {
            get { return _maxlabel; }
        }
        public byte LabelSize
        {
            get { return _labelsize; }
        }
        public int MaxWaypoints
        {
            get
            {
                // Devices below version 9 have the lower waypoint and configuration-size limits.
                if (_version < 9)
                    return PatrolConstants.PATROL2_MAXWAYPOINTS;
                else
                    return PatrolConstants.PATROL2_29_MAXWAYPOINTS;
            }
        }
        public int MaxConfigSize
        {
            get
            {
                // Same threshold as MaxWaypoints: version 8 gets PATROL2_CONFIG_SIZE, version 9
                // and above PATROL2_29_CONFIG_SIZE.
                if (_version < 9)
                    return PatrolConstants.PATROL2_CONFIG_SIZE;
                else
                    return PatrolConstants.PATROL2_29_CONFIG_SIZE;
            }

        }
        public int XT
        {
            get { return _xt; }
        }
    }
}
