/*
 * Supplies the start of every command frame for the Patrol LCD device, and the checksum byte for a
 * frame. Sixteen private arrays hold fixed three-byte headers: two start bytes and one ASCII
 * letter. Each public property hands out a fresh copy of one header as a list for the caller to
 * extend. GetBCC sums whatever bytes the caller passes into a single checksum byte. CharToByte
 * serves the static initialisers that build the headers.
 */
using System.Collections.Generic;
using System.Text;

namespace PatrolMasterProxy
{
    public static class PatrolLCDCommand
    {
        /// <summary>
        /// STA1 and STA2 must stay declared above the header arrays, because static field
        /// initialisers run in textual order. A header built before them would hold zeros in its
        /// first two bytes. The arrays copy these values once, so assigning these public fields
        /// later leaves every command unchanged.
        /// </summary>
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
            // Each byte adds at most 255, so the int cannot overflow until the input passes about
            // 8.4 million bytes.
            int bcc = 0;
            foreach (byte b in bytes)
            {
                bcc += b;
            }
            // For the bare GoToCommunicationMode header, 0x45 + 0x6D + 0x3E = 240, so the result
            // is 0xF0. For ReadRealTimeClock the letter 0x41 gives 243, or 0xF3.
            return (byte)(bcc % 256);
        }

        /// <summary>
        /// ASCII encoding turns any non-ASCII character into '?'. All command letters here are
        /// plain ASCII.
        /// </summary>
        public static byte CharToByte(char c)
        {
            // With ASCII encoding one character always yields exactly one byte, so index 0 is
            // always present.
            return Encoding.ASCII.GetBytes(new char[] { c })[0];
        }
    }
}
