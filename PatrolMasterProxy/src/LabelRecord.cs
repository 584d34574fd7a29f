using System;

namespace PatrolMasterProxy
{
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

			for (i = 0; i < 32; i++)
			{
				// Prefilling with 0xFF is what leaves bytes 5..7 at 0xFF, since no later step
				// writes them.
				rec[i] = 0xFF;
			}
            byte[] ccode = CardCodeToBytes(_cardCode);
			byte[] ldesc = Patrol2Lcd.ConvertTo1250ByteArray(_lcdDescriptionLine1);

			for (i = 0; i < 12; i++)
			{
				desc1[i] = 0x20;
			}
			// Each line must encode to at most 12 bytes in code page 1250, or this copy throws
			// ArgumentException.
			Array.Copy(ldesc, 0,  desc1, 0, ldesc.Length);
            
			byte[] desc = Patrol2Lcd.ConvertTo1250ByteArray(_lcdDescriptionLine2);
			for (int j=0; j < 12; j++)
			{
				desc2[j] = 0x00;
			}
            Array.Copy(desc, 0, desc2, 0, desc.Length);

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
            for (int j = 0; j < cCode.Length; j = j + 2)
            {
                // Two hex digits make one byte: 0A004FE19E gives 0A 00 4F E1 9E, and a shorter
                // code leaves the remaining bytes 0; more than ten digits overruns the five-byte
                // array.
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
}
