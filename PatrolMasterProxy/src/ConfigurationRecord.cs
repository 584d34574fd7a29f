/*
 * Holds a Patrol2 configuration image both as one raw byte array and as fields cut from fixed
 * offsets in it, so callers can read and change the system ID, reader name and ID, battery type,
 * backlight and route list. Either constructor fills the raw array, and SplitRawRecord copies the
 * fields out of it. Each setter writes its field and then calls UpdateCRC, which rebuilds the raw
 * array from the fields and stores a new check byte at offset 0. The record's length picks a 2K or
 * 4K route layout, and ConfigurationParagraph hands the rebuilt array out in fixed-size pieces for
 * an upload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace PatrolMasterProxy
{
    /// <summary>
    /// This class wraps the Patrol2 Configuration Record which gets stored at the 
    /// start of flash memory.
    /// </summary>
    public class ConfigurationRecord
    {

        /// <summary>
        /// Check byte at offset 0 of the raw record, recomputed by UpdateCRC.
        /// </summary>
        private byte _crc;
        private byte[] _configInfo;
        /// <summary>
        /// 64 bytes from offset 32; SystemID, ReaderName and ReaderID use the slices at description
        /// offsets 0, 20 and 50.
        /// </summary>
        private byte[] _description;
        private byte _batteryType;
        private byte _lcdBacklight;
        /// <summary>
        /// Route area from offset 256: 500 bytes in the 2K layout, 1275 in the 4K layout, split
        /// into waypoint slots of PATROL2_WAYPOINT_SIZE bytes.
        /// </summary>
        private byte[] _routes;
        private byte _configEnd;
        /// <summary>
        /// The full image that ConfigurationParagraph slices; each UpdateCRC replaces it with a new
        /// array.
        /// </summary>
        private byte[] _rawRecord;

        /// <param name="rawRecord">Raw Patrol2 configuration</param>
        public ConfigurationRecord(byte[] rawRecord)
        {
            _rawRecord = rawRecord;
            SplitRawRecord();
        }

        /// <summary>
        /// Constructor to create empty record for writing to memory
        /// </summary>
        public ConfigurationRecord(int size)
        {
            // Every byte starts as 0xFF; the offsets read in SplitRawRecord assume at least 1024
            // bytes, or 1536 when size exceeds PATROL2_CONFIG_SIZE.
            _rawRecord = new byte[size];
            for (int i = 0; i < size; i++)
            {
                _rawRecord[i] = 0xFF;
            }
            SplitRawRecord();
        }

        /// <summary>
        /// Copies the check byte, 31 bytes of config info from offset 1, the description, battery
        /// type at 96, backlight at 97 and the routes.
        /// </summary>
        private void SplitRawRecord()
        {
            _crc = _rawRecord[0];
            _configInfo = Patrol2Lcd.SubArray(_rawRecord, 1, 31);
            _description = Patrol2Lcd.SubArray(_rawRecord, 32, 64);
            _batteryType = Patrol2Lcd.SubArray(_rawRecord, 96, 1)[0];
            _lcdBacklight = Patrol2Lcd.SubArray(_rawRecord, 97, 1)[0];
            // Any length up to PATROL2_CONFIG_SIZE is treated as the 2K layout, and anything
            // longer as the 4K layout.
            if (_rawRecord.Length <= PatrolConstants.PATROL2_CONFIG_SIZE)
            {
                // 2K Configuration
                _routes = Patrol2Lcd.SubArray(_rawRecord, 256, 500);
                _configEnd = Patrol2Lcd.SubArray(_rawRecord, 1023, 1)[0];
            }
            else
            {
                // 4K configuration
                _routes = Patrol2Lcd.SubArray(_rawRecord, 256, 1275);
                _configEnd = Patrol2Lcd.SubArray(_rawRecord, 1535, 1)[0];
            }
            // A freshly loaded record is rebuilt at once, so the check byte it arrived with is
            // replaced by a recomputed one.
            UpdateCRC();
        }

        /// <summary>
        /// Rebuilds the array from the fields rather than patching it, so bytes no field covers (98
        /// to 255 and the tail past the routes) come out as 0xFF.
        /// </summary>
        private void UpdateCRC()
        {
            byte[] rawData = new byte[_rawRecord.Length];
            for (int i = 0; i < rawData.Length; i++)
            {
                rawData[i] = 0xFF;
            }
            Array.Copy(_configInfo, 0, rawData, 1, 31);
            Array.Copy(_description, 0, rawData, 32, 64);
            rawData[96] = _batteryType;
            rawData[97] = _lcdBacklight;
            if (rawData.Length <= PatrolConstants.PATROL2_CONFIG_SIZE)
            {
                // 2k configuration
                Array.Copy(_routes, 0, rawData, 256, 500);
            }
            else
            {
                // 4k configuration
                Array.Copy(_routes, 0, rawData, 256, 1275);
            }
            // Zeroed so that the old check byte takes no part in the block check.
            rawData[0] = 0;
            // The check byte is 311 minus the BCC, wrapped once by 256: a BCC of 100 gives 211,
            // while a BCC of 50 gives 261 and then 5.
            int result = 311 - PatrolLCDCommand.GetBCC(rawData);
            if (result >= 256)
            {
                result -= 256;
            }
            _crc = Convert.ToByte(result);
            rawData[0] = _crc;
            // Swapping in the new array lets paragraphs read later reflect every field change.
            _rawRecord = rawData;
        }

        public string SystemID
        {
            get
            {
                // Description bytes 0 to 17 as ASCII, with the setter's space padding trimmed off.
                return System.Text.Encoding.ASCII.GetString(Patrol2Lcd.SubArray(_description, 0, 18)).Trim();
            }
            set
            {
                char[] chars = value.ToCharArray();
                byte[] bytes = new byte[18];
                // A value longer than 18 characters is cut to its first 18.
                for (int i = 0; i < value.Length && i < bytes.Length; i++)
                {
                    bytes[i] = PatrolLCDCommand.CharToByte(chars[i]);
                }
                // Shorter values are padded with spaces up to 18 bytes.
                for (int i = value.Length; i < bytes.Length; i++)
                {
                    bytes[i] = PatrolLCDCommand.CharToByte(' ');
                }
                Array.Copy(bytes, 0, _description, 0, 18);
                UpdateCRC();
            }
        }

        public string ReaderID
        {
            get
            {
                // Description bytes 50 to 59; the zero padding is stripped before trimming.
                return System.Text.Encoding.ASCII.GetString(Patrol2Lcd.SubArray(_description, 50, 10)).Replace("\0", "").Trim();
            }
            set
            {
                char[] chars = value.ToCharArray();
                byte[] bytes = new byte[10];
                for (int i = 0; i < value.Length; i++)
                {
                    bytes[i] = PatrolLCDCommand.CharToByte(chars[i]);
                }
                for (int i = value.Length; i < bytes.Length; i++)
                {
                    bytes[i] = 0;
                }
                Array.Copy(bytes, 0, _description, 50, 10);
                UpdateCRC();
            }
        }

        public string ReaderName
        {
            get
            {
                // Description bytes 20 to 37, zero-padded like ReaderID.
                return System.Text.Encoding.ASCII.GetString(Patrol2Lcd.SubArray(_description, 20, 18)).Replace("\0", "").Trim();
            }
            set
            {
                char[] chars = value.ToCharArray();
                byte[] bytes = new byte[18];
                for (int i = 0; i < value.Length; i++)
                {
                    bytes[i] = PatrolLCDCommand.CharToByte(chars[i]);
                }
                for (int i = value.Length; i < bytes.Length; i++)
                {
                    bytes[i] = 0;
                }
                Array.Copy(bytes, 0, _description, 20, 18);
                UpdateCRC();
            }
        }

        public RouteRecord[] Routes
        {
            get
            {
                List<RouteRecord> routes = new List<RouteRecord>();
                int p = 0;
                // Reads 4 bytes at each waypoint step and stops at the first LabelID of -1 or at
                // the end of the area; past the end the last record is kept, so only the length
                // check ends the loop.
                for (RouteRecord record = new RouteRecord(Patrol2Lcd.SubArray(_routes, p, 4));
                    record.LabelID != -1 && p < _routes.Length;
                    p += PatrolConstants.PATROL2_WAYPOINT_SIZE, record = p < _routes.Length ? new RouteRecord(Patrol2Lcd.SubArray(_routes, p, 4)) : record)
                {
                    routes.Add(record);
                }
                return routes.ToArray();
            }
            set
            {
                // Filling the area with 0xFF first keeps entries from a longer earlier list from
                // remaining after the new ones.
                RouteRecord[] valueArray = value;
                // clear down routes - IMPORTANT
                for (int i = 0; i < _routes.Length; i++)
                {
                    _routes[i] = 0xFF;
                }
                int counter = 0;
                // Entries beyond the slot count (area length divided by waypoint size) are dropped
                // without error.
                while ((counter < valueArray.Length) && (counter < _routes.Length / PatrolConstants.PATROL2_WAYPOINT_SIZE))
                {
                    // Each slot holds the visit hour, the visit minute, and then the label ID as a
                    // high byte and a low byte.
                    _routes[counter * PatrolConstants.PATROL2_WAYPOINT_SIZE] = Convert.ToByte(valueArray[counter].TimeOfVisit.Hour);
                    _routes[counter * PatrolConstants.PATROL2_WAYPOINT_SIZE + 1] = Convert.ToByte(valueArray[counter].TimeOfVisit.Minute);
                    _routes[counter * PatrolConstants.PATROL2_WAYPOINT_SIZE + 2] = Patrol2Lcd.GetHighByte(valueArray[counter].LabelID);
                    _routes[counter * PatrolConstants.PATROL2_WAYPOINT_SIZE + 3] = Patrol2Lcd.GetLowByte(valueArray[counter].LabelID);
                    counter++;
                }
                UpdateCRC();
            }
        }

        public Patrol2BatteryType BatteryType
        {
            get
            {
                // The stored byte is cast without a check, so an undefined value comes back as an
                // unnamed enum value.
                return (Patrol2BatteryType)_batteryType;
            }
            set
            {
                _batteryType = (byte)(int)value;
                UpdateCRC();
            }
        }

        public Patrol2LcdBacklight LcdBacklight
        {
            get
            {
                return (Patrol2LcdBacklight)_lcdBacklight;
            }
            set
            {
                _lcdBacklight = (byte)(int)value;
                UpdateCRC();
            }
        }

        /// <summary>
        /// This will tell you how many paragraphs (16 bytes blocks ) an upload will consist of
        /// </summary>
        public int NumberOfConfigurationParagraphs
        {
            get
            {
                // Integer division: with the 16-byte paragraphs the summary names, a 1024-byte
                // record gives 64.
                return _rawRecord.Length / PatrolConstants.CONFIG_PARAGRAPH_SIZE;
            }
        }

        /// <param name="paragraphNumber">Number of paragraph</param>
        /// <returns>Bytes of data for that paragraph - 16 bytes</returns>
        public byte[] ConfigurationParagraph(int paragraphNumber)
        {
            // Paragraph n starts at n times the paragraph size, so paragraph 2 of 16 bytes covers
            // offsets 32 to 47, the start of the description.
            return Patrol2Lcd.SubArray(_rawRecord, paragraphNumber * PatrolConstants.CONFIG_PARAGRAPH_SIZE, PatrolConstants.CONFIG_PARAGRAPH_SIZE);
        }

    }
}
