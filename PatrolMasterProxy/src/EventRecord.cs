/*
 * Decodes an 8-byte packed event record into a timestamp, a low-battery flag and a 10-digit hex
 * card code, or builds a record from given values. Each range check that fails clears IsCorrect
 * rather than throwing. The year is not in the bytes but is inferred from the current clock. Card
 * code and event type share one string: EventTypeID reads the card code as hex and writes it back
 * as padded hex. CompareTo orders records newest first.
 */
using System;

namespace PatrolMasterProxy
{
    public class EventRecord : IComparable<EventRecord>
    {
        private byte[] _rawRecord;
        private int _year;
        private int _month;
        private int _day;
        private int _minute;
        private int _seconds;
        private int _hour;
        private int _eventTypeId;
        private bool _batteryToLowFlag;
        private string _cardCode;
        private bool _isCorrect;

        /// <summary>
        /// Leaves the raw bytes null; only a negative type id overrides the given correctness flag.
        /// </summary>
        public EventRecord(DateTime dt, int evtypeID, bool batLow, string ccode, bool iscorrect)
        {
            _year = dt.Year;
            _month = dt.Month;
            _day = dt.Day;
            _hour = dt.Hour;
            _minute = dt.Minute;
            _seconds = dt.Second;
            _eventTypeId = evtypeID;
            _batteryToLowFlag = batLow;
            _cardCode = ccode;
            _isCorrect = iscorrect;
            if (_eventTypeId < 0)
                _isCorrect = false;
        }

        public EventRecord(byte[] rawRecord)
        {
            _isCorrect = true;
            _rawRecord = rawRecord;
            // A month later than the current one must be from last year: run in March, a month-11
            // record gets last year. Month 0 or above 12 fails the DateTime build below.
            _month = GetMonthFromRawRecord(_rawRecord);
            if (_month > DateTime.Now.Month)           
                _year = DateTime.Now.Year - 1;
            else
                _year = DateTime.Now.Year;
            
            _day   = GetDayFromRawRecord(_rawRecord);
            if(_day < 1 || _day > 31)
                _isCorrect = false;

            _hour  = GetHourFromRawRecord(_rawRecord);
            if (_hour < 0 || _hour > 23)
                _isCorrect = false;

            _minute = GetMinuteFromRawRecord(_rawRecord);
            if (_minute < 0 || _minute > 59)
                _isCorrect = false;

            _seconds = GetSecondFromRawRecord(_rawRecord);
            // Seconds come from 3 bits times ten (0 to 70), so this drops 60 and 70.
            if (_seconds < 0 || _seconds > 50)
                _isCorrect = false;

            DateTime dt = DateTime.Now;
            try
            {
                dt = new DateTime(_year, _month, _day, _hour, _minute, _seconds);
            }
            catch
            {
                _isCorrect = false;
            }
            // Future times are invalid, such as a day still ahead in the current month.
            if (dt > DateTime.Now)
                _isCorrect = false;
           
            // detect and if need truncate card code
            if (_isCorrect)
            {
                // Battery and card code are parsed only for valid dates; otherwise the card code
                // stays null.
                _batteryToLowFlag = GetBatteryToLowFlagFromRawRecord(_rawRecord);
                _cardCode = GetCardCodeFromRawRecord(_rawRecord);
                // The first nibble is written in decimal, so values 10 to 15 take two characters
                // and give 11.
                if (_cardCode.Length > 10)
                {
                    if (_cardCode.Length == 11)
                    {
                        // Subtracting 48 ('0') turns each digit character into its value; "12"
                        // becomes 12, then "C".
                        int d1 = System.Convert.ToByte(_cardCode[0]) - 48;
                        int d2 = System.Convert.ToByte(_cardCode[1]) - 48;
                        int d = d1 * 10 + d2;
                        string s = HexDigit((byte)d);
                        _cardCode = s + _cardCode.Substring(2);
                    }
                    else
                    {
                        _isCorrect = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads bytes 3 to 7 as ten nibbles, high nibble first.
        /// </summary>
        string GetCardCodeFromRawRecord(byte[] rRecord)
        {
            string ccode = "";
            int d1 = rRecord[3];
            int d2 = rRecord[4];
            int d3 = rRecord[5];
            int d4 = rRecord[6];
            int d5 = rRecord[7];
            byte temp = (byte)(d1 >> 4);
            ccode += temp.ToString().Trim();
            // The byte cast drops the high nibble and the shift back leaves the low one: 0xA7
            // becomes 0x70, then 0x07.
            temp = (byte)(d1 << 4);
            temp >>= 4;
            ccode += HexDigit(temp);
            temp = (byte)(d2 >> 4);
            ccode += HexDigit(temp);
            temp = (byte)(d2 << 4);
            temp >>= 4;
            ccode += HexDigit(temp);

            temp = (byte)(d3 >> 4);
            ccode += HexDigit(temp);
            temp = (byte)(d3 << 4);
            temp >>= 4;
            ccode += HexDigit(temp);
            temp = (byte)(d4 >> 4);
            ccode += HexDigit(temp);
            temp = (byte)(d4 << 4);
            temp >>= 4;
            ccode += HexDigit(temp);
            temp = (byte)(d5 >> 4);
            ccode += HexDigit(temp);
            temp = (byte)(d5 << 4);
            temp >>= 4;
            ccode += HexDigit(temp);
            return ccode;
        }

        string HexDigit(byte temp)
        {
            // Nibbles 0 to 15 give one uppercase hex character.
            return temp.ToString("X"); //UpperCase
        }

        /// <summary>
        /// Byte 1 holds the day's low bit in bit 7, this flag in bit 6 and the minute in bits 0 to
        /// 5.
        /// </summary>
        bool GetBatteryToLowFlagFromRawRecord(byte[] rRecord)
        {
            byte d2 = rRecord[1];
            byte temp = (byte)(d2 << 1);
            temp >>= 7;
            return temp == 1;
        }

        /// <summary>
        /// Hour is the low 5 bits of byte 2 (0 to 31); the top 3 bits hold the seconds.
        /// </summary>
        int GetHourFromRawRecord(byte[] rRecord)
        {
            byte d2 = rRecord[2];
            byte temp = (byte)(d2 << 3);
            temp >>= 3;
            return temp;
        }

        int GetMinuteFromRawRecord(byte[] rRecord)
        {
            byte d1 = rRecord[1];
            byte temp = (byte)(d1 << 2);
            temp >>= 2;
            return temp;
        }

        int GetSecondFromRawRecord(byte[] rRecord)
        {
            byte d2 = rRecord[2];
            return (d2 >> 5) * 10;
        }

        /// <summary>
        /// Day is the low nibble of byte 0 doubled plus bit 7 of byte 1: nibble 9 with that bit set
        /// gives 19.
        /// </summary>
        int GetDayFromRawRecord(byte[] rRecord)
        {
            byte d1 = rRecord[0];
            byte d2 = rRecord[1];
            byte temp1 = (byte)(d1 << 4);
            temp1 >>= 4;
            byte temp2 = (byte)(d2 >> 7);
            temp1 <<= 1;
            return temp1 + temp2;
        }

        int GetMonthFromRawRecord(byte[] rRecord)
        {
            return rRecord[0] >> 4;
        }

        /// <summary>
        /// If the fields make no valid date, the getter returns the current time. The setter does
        /// not recheck IsCorrect.
        /// </summary>
        public DateTime EventDate 
            { get 
              {
                  try
                  {
                      return new DateTime(_year, _month, _day, _hour, _minute, _seconds);
                  }
                  catch
                  {
                      return DateTime.Now;
                  }
              } 
                set
              {
                  DateTime dt = value;
                  _year = dt.Year;
                  _month = dt.Month;
                  _day = dt.Day;
                  _hour = dt.Hour;
                  _minute = dt.Minute;
                  _seconds = dt.Second;
              }
            }
        public string CardCode
            {
                get { return _cardCode; }
                set { _cardCode = value; }
            }
        public bool IsCorrect
            {
                get { return _isCorrect; }
                set { _isCorrect = value; }
            }
        /// <summary>
        /// Ignores _eventTypeId and parses the card code instead, so the card code decides the
        /// type.
        /// </summary>
        public Patrol2SpecialEvents EventTypeID
        {
            get
            {
                if (System.Convert.ToInt64(_cardCode, 16) < 0)
                    _isCorrect = false;
                return (Patrol2SpecialEvents)System.Convert.ToInt64(_cardCode, 16);
            }
            set
            {
                _eventTypeId = (short)(value);
                if (_eventTypeId < 0)
                    _isCorrect = false;
                // The code is stored as zero-padded hex, as the getter parses it.
                _cardCode = ((short)value).ToString("X").PadLeft(10, '0');
            }
        }

        /// <summary>
        /// The operands are reversed so sorting puts later events first.
        /// </summary>
        public int CompareTo(EventRecord other)
        {
            return other.EventDate.CompareTo(this.EventDate);
        }
    }
}
