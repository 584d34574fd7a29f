/*
 * Pins the byte layouts of EventRecord, ConfigurationRecord, LabelRecord and
 * Patrol2TranslationRecord against fixed hex strings, decoding some and encoding others. Bytes
 * turns a space-separated hex string into the array a record takes or gives. The configuration
 * test also writes its paragraphs into one array and parses it back, so encoding and decoding must
 * agree.
 */
using System;
using PatrolMasterProxy;
using Xunit;

namespace PatrolMaster.Tests
{
    /// <summary>
    /// The bytes the reader library reads and writes: events, configuration, labels, translations.
    /// </summary>
    public class RecordTests
    {
        private static byte[] Bytes(string hex)
        {
            // Pairs need single spaces between them; a double or trailing space gives an empty
            // entry that fails to convert.
            string[] pairs = hex.Split(' ');
            return Array.ConvertAll(pairs, p => Convert.ToByte(p, 16));
        }

        [Fact]
        public void AnEventDecodesDateBatteryAndCard()
        {
            EventRecord record = new EventRecord(Bytes("37 DE 48 0A 00 4F E1 9E"));
            // The expected year follows today's month: from March on it is this year, before March
            // it is last year, so in January 2027 the test expects 15 March 2026.
            int year = DateTime.Now.Month >= 3 ? DateTime.Now.Year : DateTime.Now.Year - 1;
            Assert.True(record.IsCorrect);
            Assert.Equal(new DateTime(year, 3, 15, 8, 30, 20), record.EventDate);
            // The card code is the last five bytes as uppercase hex, as this record and the C1 one
            // below both show.
            Assert.Equal("0A004FE19E", record.CardCode);
            Assert.True(Reader.Field<bool>(record, "_batteryToLowFlag"));
            // A record differing only in its second byte has the low-battery flag cleared; the
            // flag is private, so it is read by reflection.
            Assert.False(Reader.Field<bool>(new EventRecord(Bytes("37 9E 48 0A 00 4F E1 9E")), "_batteryToLowFlag"));
            Assert.Equal("C123456789", new EventRecord(Bytes("37 DE 48 C1 23 45 67 89")).CardCode);
            record.EventTypeID = Patrol2SpecialEvents.evONLINE_OFF;
            Assert.Equal(Patrol2SpecialEvents.evONLINE_OFF, record.EventTypeID);
        }

        [Fact]
        public void BlankMemoryIsNotAnEvent()
        {
            EventRecord record = new EventRecord(Bytes("FF FF FF FF FF FF FF FF"));
            // Blank memory gives no card code at all, null rather than a string.
            Assert.False(record.IsCorrect);
            Assert.Null(record.CardCode);
        }

        [Fact]
        public void ConfigurationLaysOutFieldsRoutesAndChecksum()
        {
            // The paragraph count comes from ExtrasRecord's MaxConfigSize; the 96 asserted below
            // and the 1536-byte array, 96 paragraphs of 16 bytes, both rest on it.
            ConfigurationRecord config = new ConfigurationRecord(new ExtrasRecord(Bytes("09 02 04 05 20 03")).MaxConfigSize);
            config.SystemID = "DEMO READER";
            config.ReaderName = "Demo_1";
            config.ReaderID = "Reader_Z";
            config.BatteryType = Patrol2BatteryType.ORDINARY_BATTERY;
            config.LcdBacklight = Patrol2LcdBacklight._50_PERCENT;
            config.Routes = new[] { Route(8, 1), Route(9, 2), Route(10, 3) };

            Assert.Equal(96, config.NumberOfConfigurationParagraphs);
            Assert.Equal(Bytes("44 45 4D 4F 20 52 45 41 44 45 52 20 20 20 20 20"), config.ConfigurationParagraph(2));
            Assert.Equal(Bytes("00 02 FF FF FF FF FF FF FF FF FF FF FF FF FF FF"), config.ConfigurationParagraph(6));
            Assert.Equal(Bytes("08 05 00 01 FF 09 05 00 02 FF 0A 05 00 03 FF FF"), config.ConfigurationParagraph(16));
            int sum = 0;
            for (int n = 0; n < 96; n++)
                foreach (byte b in config.ConfigurationParagraph(n))
                    sum += b;
            // All 96 paragraphs' bytes summed modulo 256 must give 0x37, so changing any field has
            // to change some other byte as well.
            Assert.Equal(0x37, sum % 256);

            byte[] raw = new byte[1536];
            for (int n = 0; n < 96; n++)
                Array.Copy(config.ConfigurationParagraph(n), 0, raw, n * 16, 16);
            // Parsing the reassembled array gives back the reader ID and the three routes' labels
            // in their order.
            ConfigurationRecord read = new ConfigurationRecord(raw);
            Assert.Equal("Reader_Z", read.ReaderID);
            Assert.Equal(new short[] { 1, 2, 3 }, Array.ConvertAll(read.Routes, r => r.LabelID));

            // A route area filled to its end.
            RouteRecord[] full = new RouteRecord[255];
            for (int n = 0; n < full.Length; n++)
                full[n] = Route(8, (short)(n + 1));
            config.Routes = full;
            // All 255 routes are kept when the route area is filled to its end.
            Assert.Equal(255, config.Routes.Length);
        }

        private static RouteRecord Route(int hour, short label)
        {
            RouteRecord route = new RouteRecord();
            route.TimeOfVisit = new DateTime(1, 1, 1, hour, 5, 0);
            route.LabelID = label;
            return route;
        }

        [Fact]
        public void ALabelHoldsCardAndTwoLines()
        {
            byte[] raw = new LabelRecord(1, "0A004FE19E", "Jan", "Nowak").GetRawLabelRecord();
            Assert.Equal(Bytes("0A 00 4F E1 9E FF FF FF 4A 61 6E 20 20 20 20 20 20 20 20 20 4E 6F 77 61 6B 00 00 00 00 00 00 00"), raw);
        }

        [Fact]
        public void ATranslationJoinsItsLinesInCodePage1250()
        {
            byte[] two = new Patrol2TranslationRecord("Bateria", "słaba").GetRawTranslationRecord();
            // Only the leading 14 and 5 bytes are compared, the part the text fills; the rest of
            // each record is not checked.
            Assert.Equal(Bytes("42 61 74 65 72 69 61 D2 73 B3 61 62 61 00"), Patrol2Lcd.SubArray(two, 0, 14));
            byte[] one = new Patrol2TranslationRecord("Kod:", "").GetRawTranslationRecord();
            Assert.Equal(Bytes("4B 6F 64 3A 00"), Patrol2Lcd.SubArray(one, 0, 5));
        }
    }
}
