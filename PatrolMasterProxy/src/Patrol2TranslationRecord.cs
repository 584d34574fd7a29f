using System;
using System.Text;

namespace PatrolMasterProxy
{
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
            idx = data1.Length;

            data1 = Patrol2Lcd.ConvertTo1250ByteArray(_translLine2);
            Array.Copy(data1, 0, raw, idx +1, data1.Length);
            //rest of 32 bytes are empty chars
            return raw;

        }
    }
}
