/*
 * Wraps a raw configuration image of at least 3233 bytes, writes the BCC of all later bytes into
 * byte 0, and hands the image out in paragraph-sized slices.
 */
namespace PatrolMasterProxy
{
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
            // The array is kept, not copied, so UpdateCRC changes byte 0 of the caller's array.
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
            // Starting at byte 1 keeps the old byte 0 out of the BCC.
            _crc = PatrolLCDCommand.GetBCC(Patrol2Lcd.SubArray(_rawRecord, 1, _rawRecord.Length - 1));
            _rawRecord[0] = _crc;
        }
        public byte[] ConfigurationParagraph(System.Int32 paragraphNumber)
        {
            // Paragraph n starts at n times CONFIG_PARAGRAPH_SIZE; a slice past the end throws.
            return Patrol2Lcd.SubArray(_rawRecord, paragraphNumber * PatrolConstants.CONFIG_PARAGRAPH_SIZE, PatrolConstants.CONFIG_PARAGRAPH_SIZE);
        }
    }
}
