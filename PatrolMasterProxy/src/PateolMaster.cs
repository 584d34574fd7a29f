using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using FTD2XX_NET;

namespace PatrolMasterProxy
{
    public class Patrol2WrongPortException : ApplicationException
    {
        public Patrol2WrongPortException() : base("Nieprawidłowy port czytnika Patrol") {}
    }

    public class Patrol2CommunicationError : ApplicationException
    {
        public Patrol2CommunicationError() : base("Błąd komunikacji!") {}
    }
    
    public class RouteRecord
    {
        private DateTime _timeOfVisit;
        private short _labelId;

        /// <summary>
        /// A first byte of 0xFF marks a visit with no time, so TimeOfVisit stays at
        /// DateTime.MinValue. Otherwise bytes 0 and 1 are hour and minute on a placeholder date.
        /// </summary>
        public RouteRecord(byte[] rRecord)
        {
            if (rRecord[0] != 0xFF)
            {
                _timeOfVisit = new DateTime(1,1,1,rRecord[0],rRecord[1],0);
            }
            // The label id is big-endian, so bytes 0x01, 0x2C give 300. The cast to short makes
            // values of 0x8000 and up negative.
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

    public static class PatrolLCDCommand
    {
        public static byte STA1 = 0x45;
        public static byte STA2 = 0x6D;

        /// <summary>
        /// Every command starts with the same two start bytes, followed by one ASCII letter that
        /// selects the operation.
        /// </summary>
        private static byte[] _goToCommunicationMode = { STA1, STA2, CharToByte('>') };
        private static byte[] _endCommunicationMode = { STA1, STA2, CharToByte('<') };
        private static byte[] _readRealTimeClock = { STA1, STA2, CharToByte('A') };
        private static byte[] _setRealTimeClock = { STA1, STA2, CharToByte('B') };
        private static byte[] _readEventsCount = { STA1, STA2, CharToByte('C') };
        private static byte[] _readEvents = { STA1, STA2, CharToByte('D') };
        private static byte[] _eraseEvents = { STA1, STA2, CharToByte('E') };
        private static byte[] _readCard = { STA1, STA2, CharToByte('F') };
        private static byte[] _writeConfig = { STA1, STA2, CharToByte('G') };
        private static byte[] _readConfig = { STA1, STA2, CharToByte('H') };
        private static byte[] _clearConfig = { STA1, STA2, CharToByte('I') };
        private static byte[] _getCRC = { STA1, STA2, CharToByte('J') };
        private static byte[] _getExtras = { STA1, STA2, CharToByte('K') };
        private static byte[] _clearLabels = { STA1, STA2, CharToByte('L') };
        private static byte[] _defLabel = { STA1, STA2, CharToByte('M') };
        private static byte[] _defString = { STA1, STA2, CharToByte('N') };

        /// <summary>
        /// Each property returns a new list, so a caller can append parameters and the checksum
        /// without changing the shared template.
        /// </summary>
        public static List<byte> GoToCommunicationMode
        {
            get { return new List<byte>(_goToCommunicationMode); }
        }

        public static List<byte> EndCommunicationMode
        {
            get { return new List<byte>(_endCommunicationMode); }
        }

        public static List<byte> ReadRealTimeClock
        {
            get { return new List<byte>(_readRealTimeClock); }
        }

        public static List<byte> SetRealTimeClock
        {
            get { return new List<byte>(_setRealTimeClock); }
        }

        public static List<byte> ReadEventsCount
        {
            get { return new List<byte>(_readEventsCount); }
        }

        public static List<byte> ReadEvents
        {
            get { return new List<byte>(_readEvents); }
        }

        public static List<byte> EraseEvents
        {
            get { return new List<byte>(_eraseEvents); }
        }

        public static List<byte> ReadCard
        {
            get { return new List<byte>(_readCard); }
        }

        public static List<byte> WriteConfig
        {
            get { return new List<byte>(_writeConfig); }
        }

        public static List<byte> ReadConfig
        {
            get { return new List<byte>(_readConfig); }
        }

        public static List<byte> ClearConfig
        {
            get { return new List<byte>(_clearConfig); }
        }

        public static List<byte> GetCRC
        {
            get { return new List<byte>(_getCRC); }
        }

        public static List<byte> GetExtras
        {
            get { return new List<byte>(_getExtras); }
        }

        public static List<byte> ClearLabels
        {
            get { return new List<byte>(_clearLabels); }
        }

        public static List<byte> DefLabel
        {
            get { return new List<byte>(_defLabel); }
        }

        public static List<byte> DefString
        {
            get { return new List<byte>(_defString); }
        }

        /// <summary>
        /// This is the sum of all bytes modulo 256, so 0xF0 plus 0x20 gives 0x10. An empty array
        /// gives 0.
        /// </summary>
        public static byte GetBCC(byte[] bytes)
        {
            int bcc = 0;
            foreach (byte b in bytes)
            {
                bcc += b;
            }
            return (byte)(bcc % 256);
        }

        /// <summary>
        /// ASCII encoding turns any non-ASCII character into '?'. All command letters here are
        /// plain ASCII.
        /// </summary>
        public static byte CharToByte(char c)
        {
            return Encoding.ASCII.GetBytes(new char[] { c })[0];
        }
    }

    public class WriteConfigurationRecord
    {
        private byte _crc;
        private byte[] _configInfo; // 1..15
        private byte[] _labels; // 16..3165
        private byte[] _buffer1; // 3166..3167
        private byte[] _description; // 3168..3207
        private byte[] _buffer2; // 3208..3231
        private byte _configEnd; // 3232
        private byte[] _rawRecord;

        public WriteConfigurationRecord(byte[] rawRecord)
        {
            _rawRecord = rawRecord;

            _crc = rawRecord[0];
            _configInfo = Patrol2Lcd.SubArray(rawRecord, 1, 15);
            _labels = Patrol2Lcd.SubArray(rawRecord, 16, 3150);
            _buffer1 = Patrol2Lcd.SubArray(rawRecord, 3166, 2);
            _description = Patrol2Lcd.SubArray(rawRecord, 3168, 40);
            _buffer2 = Patrol2Lcd.SubArray(rawRecord, 3208, 24);
            _configEnd = Patrol2Lcd.SubArray(rawRecord, 3232, 1)[0];

            UpdateCRC();
        }

        private void UpdateCRC()
        {
            // The checksum is the byte sum of everything after byte 0, so the checksum byte never
            // counts toward itself.
            _crc = PatrolLCDCommand.GetBCC(Patrol2Lcd.SubArray(_rawRecord, 1, _rawRecord.Length - 1));
            // This writes into the array passed to the constructor, so the caller's buffer gets
            // the new checksum too.
            _rawRecord[0] = _crc;
        }
        public byte[] ConfigurationParagraph(System.Int32 paragraphNumber)
        {
            // Paragraph n covers bytes n*16 to n*16+15. Paragraph 0 therefore starts with the
            // checksum byte, and paragraph 1 starts at offset 16, where the labels begin.
            return Patrol2Lcd.SubArray(_rawRecord, paragraphNumber * 16, 16);
        }
    }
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
            _version = Patrol2Lcd.SubArray(rawRecord, 0, 1)[0];
            _release = Patrol2Lcd.SubArray(rawRecord, 1, 1)[0];
            _maxevents = Patrol2Lcd.SubArray(rawRecord, 2, 1)[0] * 256;
            _maxlabel = (short)(Patrol2Lcd.SubArray(rawRecord, 3, 1)[0] * 16);
            _labelsize = Patrol2Lcd.SubArray(rawRecord, 4, 1)[0];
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
                    return 100;
                else
                    return 255;
            }
        }
        public int MaxConfigSize
        {
            get
            {
                if (_version < 9)
                    return 1024;
                else
                    return 1536;
            }

        }
        public int XT
        {
            get { return _xt; }
        }
    }
    public class Patrol2TranslationRecord
    {
        private string _translLine1; 
        private string _translLine2;
        private int idx;
        public Patrol2TranslationRecord(string line1, string line2)
        {
            _translLine1 = line1;
            _translLine2 = line2;
        }
        public byte[] GetRawTranslationRecord()
        {
            byte[] data1;
            // The record is fixed at 32 bytes and zero-filled, so any unused tail reads as zeros.
            // The encoded line 1, the separator and line 2 together must fit in 32 bytes, or
            // Array.Copy throws.
            byte[] raw = new byte[32];
            int i;
            
            for (i = 0; i < 32; i++)
            {
                raw[i] = 0x00;
            }
            Encoding win1250 = Encoding.GetEncoding(1250);

            data1 = win1250.GetBytes(_translLine1);
            Array.Copy(data1, 0, raw, 0, data1.Length);

            // When line 2 is empty, no separator is written and only line 1 is sent.
            if (_translLine2 == string.Empty)
                return raw;


            //next goes 0xD2
            raw[(data1.Length)] = 0xD2;
            //then second translation line
            idx = (Int32)data1.Length;

            data1 = Patrol2Lcd.ConvertTo1250ByteArray(_translLine2);
            Array.Copy(data1, 0, raw, idx +1, data1.Length);
            //rest of 32 bytes are empty chars
            return raw;

        }
    }

    /// <summary>
    /// Windows Forms needs the single-threaded apartment on the UI thread.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono leaves Application.Run on a handler's exception; Windows shows it and goes on.
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            Application.Run(new Form1());
        }
    }
	public class LabelRecord
	{
		private string _cardCode; // 0..4
		// 5..7 ? 0xff
		private string _lcdDescriptionLine1;
		// 8..19
		private string _lcdDescriptionLine2;
		// 20..31
		private short _labelId;


		public LabelRecord(short labelId, string cCode, string labelLine1, string labelLine2)
		{
			_cardCode = cCode;
			_lcdDescriptionLine1 = labelLine1;
			_lcdDescriptionLine2 = labelLine2;
			_labelId = labelId;
		}
		// zwraca Label w postaci surowej 
		public byte[] GetRawLabelRecord()
		{
			byte[] rec = new byte[32];
			byte[] desc1 = new byte[12];
			byte[] desc2 = new byte[12];
			int i;

			// Filling with 0xFF first leaves bytes 5 to 7 at 0xFF, because nothing is copied there
			// afterwards.
			for (i = 0; i < 32; i++)
			{
				rec[i] = 0xFF;
			}
            byte[] ccode = CardCodeToBytes(_cardCode);
			byte[] ldesc = Patrol2Lcd.ConvertTo1250ByteArray(_lcdDescriptionLine1);

			// Line 1 is padded with spaces and line 2 with zeros. Each must encode to at most 12
			// bytes, or Array.Copy throws.
			for (i = 0; i < 12; i++)
			{
				desc1[i] = 0x20;
			}
			Array.Copy(ldesc, 0,  desc1, 0, ldesc.Length);
            
			byte[] desc = Patrol2Lcd.ConvertTo1250ByteArray(_lcdDescriptionLine2);
			for (int j=0; j < 12; j++)
			{
				desc2[j] = 0x00;
			}
            Array.Copy(desc, 0, desc2, 0, desc.Length);

			// The card code always takes exactly 5 bytes. A shorter code leaves zeros at the end
			// of this field.
			Array.Copy(ccode, 0, rec, 0, 5);
			Array.Copy(desc1, 0, rec, 8, 12);
			Array.Copy(desc2, 0, rec, 20, 12);

			return rec;
		}
		// zwraca forme skondensowaną zapisu numeru karty
        private byte[] CardCodeToBytes(string cCode)
        {
            byte[] ret = new byte[5];
            byte x;
            String tmpS;
            int counter = 0;
            // Each pair of hex digits becomes one byte, so "0A1B2C3D4E" gives 0A 1B 2C 3D 4E. An
            // odd length makes Substring throw, and more than 10 digits overruns the 5-byte array.
            for (int j = 0; j < cCode.Length; j = j + 2)
            {
                tmpS = cCode.Substring(j, 2);
                x = (byte)Convert.ToInt16(tmpS, 16);
                ret[counter] = x;
                counter++;
            }
            return ret;
        }

		public string CardCode
		{
			get { return _cardCode; }
			set { _cardCode = value; }
		}
		public string DescriptionLine1
		{
			get { return _lcdDescriptionLine1; }
			set { _lcdDescriptionLine1 = value; }
		}
		public string DescriptionLine2
		{
			get { return _lcdDescriptionLine2; }
			set { _lcdDescriptionLine2 = value; }
		}
		public short LabelId
		{
			get { return _labelId; }
			set { _labelId = value; }
		}
	}

    public class CompareDates : IComparer<EventRecord>
    {
        public int Compare(EventRecord evObj1, EventRecord evObj2)
        {
            // Events are ordered by ascending date.
            if (evObj1.EventDate == evObj2.EventDate)
                return 0;
            else
                if (evObj1.EventDate > evObj2.EventDate)
                    return 1;
                else 
                    return -1;
        }
    }

    public class CompareCards : IComparer<EventRecord>
    {
        public int Compare(EventRecord evObj1, EventRecord evObj2)
        {
            // Cards are compared by their hex value, not as text, and a larger value sorts first,
            // giving descending order. A code that is not hex makes Convert throw.
            if (Convert.ToInt64(evObj1.CardCode, 16) == Convert.ToInt64(evObj2.CardCode, 16))
                return 0;
            else
                if (Convert.ToInt64(evObj1.CardCode, 16) < Convert.ToInt64(evObj2.CardCode, 16))
                    return 1;
                else
                    return -1;
        }
    }

}
