/*
 * Drives each button handler of Form1 by name through Reader.Click and checks the result on the
 * form's labels, or by asking the Patrol2Lcd held in the form's patrolIILCD1 field. The
 * constructor primes the reader with one held card and three event lines before the form is built,
 * so every test starts from the same reader content. Dispose releases the form after each test.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FTD2XX_NET;
using PatrolMasterProxy;
using Xunit;

namespace PatrolMaster.Tests
{
    /// <summary>
    /// Each button of the reader library's test window, against a stand-in reader.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        private readonly Form1 _form;
        private readonly Patrol2Lcd _lcd;

        public Form1Tests()
        {
            // The first line is the card held to the reader and the other three are events, which
            // is why the tests expect button3 to count 3 and button4 to show 0A004FE19E.
            Reader.PlugIn(
                "card 0A004FE19E",
                "2026-03-15 08:30:20 0A004FE19E low",
                "2026-03-15 09:05:00 0A004FDC5B",
                "2026-04-01 10:00:00 0000000005");
            // PlugIn runs first, so the form is built against the reader as primed.
            _form = new Form1();
            // The form's own Patrol2Lcd is read back, so the assertions see the same port and
            // state the handlers used.
            _lcd = Reader.Field<Patrol2Lcd>(_form, "patrolIILCD1");
        }

        public void Dispose()
        {
            _form.Dispose();
        }

        /// <summary>
        /// The labels are private fields of the form, so they are reached by name through
        /// Reader.Field.
        /// </summary>
        private string Text(string label)
        {
            return Reader.Field<Label>(_form, label).Text;
        }

        [Fact]
        public void GetRtcShowsTheReadersClock()
        {
            Reader.Click(_form, "button1_Click");
            // The clock is only checked to within a minute either side of now, which leaves room
            // for the time the call takes.
            Assert.InRange(DateTime.Parse(Text("label1")), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void SetRtcSetsTheReadersClock()
        {
            Reader.Field<DateTimePicker>(_form, "dateTimePicker1").Value = new DateTime(2020, 1, 2, 3, 4, 5);
            Reader.Click(_form, "button2_Click");
            // The window reaches a minute past the set time, which allows for the clock running
            // between the set and the read.
            Assert.InRange(_lcd.ReadRealTimeClock(), new DateTime(2020, 1, 2, 3, 4, 5), new DateTime(2020, 1, 2, 3, 5, 5));
        }

        [Fact]
        public void NumberOfEventsShowsTheCountAndClosesThePort()
        {
            Reader.Click(_form, "button3_Click");
            Assert.Equal("3", Text("label2"));
            // Counting must also close the port again, and the test fails if it stays open.
            Assert.False(_lcd.ReaderPort.IsOpen);
        }

        [Fact]
        public void ReadCardShowsTheCardHeldToTheReader()
        {
            Reader.Click(_form, "button4_Click");
            Assert.Equal("0A004FE19E", Text("label3"));
        }

        [Fact]
        public void ReadConfigWritesTheDemoConfiguration()
        {
            Reader.Click(_form, "button5_Click");
            ConfigurationRecord config = _lcd.ReadConfig();
            Assert.Equal("DEMO READER", config.SystemID);
            Assert.Equal("Demo_1", config.ReaderName);
            Assert.Equal("Reader_Z", config.ReaderID);
            Assert.Equal(Patrol2LcdBacklight._50_PERCENT, config.LcdBacklight);
            Assert.Equal(Patrol2BatteryType.ORDINARY_BATTERY, config.BatteryType);
            // The CRC the reader reports must equal the first entry of ConfigurationParagraph(0)
            // of the configuration just read.
            Assert.Equal(config.ConfigurationParagraph(0)[0], _lcd.GetCRC());
        }

        [Fact]
        public void DefineALabelSendsTheLastCardRead()
        {
            // A frame the reader does not take goes unanswered and throws.
            Reader.Click(_form, "button4_Click");
            // button4 runs first, so button6 has a last-read card to send.
            Reader.Click(_form, "button6_Click");
            // The expected record has number 1 and repeats the read card code in all three text
            // slots.
            byte[] label = new LabelRecord(1, "0A004FE19E", "0A004FE19E", "0A004FE19E").GetRawLabelRecord();
            // The first stored label is taken from the _labels dictionary of
            // StandInReader.Connected under key 0.
            Assert.Equal(label, Reader.Field<System.Collections.Generic.Dictionary<int, byte[]>>(StandInReader.Connected, "_labels")[0]);
        }

        [Fact]
        public void ListAndConnectOpenTheChosenReader()
        {
            ListBox list = Reader.Field<ListBox>(_form, "listBox1");
            // PortName is cleared first, so the open port seen at the end comes from button9 and
            // the chosen list entry.
            _lcd.PortName = "";
            Reader.Click(_form, "button8_Click");
            // Exactly one entry is expected: a description and the serial joined by a semicolon.
            Assert.Equal(new object[] { "Stand-in reader;" + Reader.Serial }, list.Items.Cast<object>());
            list.SelectedIndex = 0;
            Reader.Click(_form, "button9_Click");
            Assert.True(_lcd.ReaderPort.IsOpen);
            // A second open by the same serial must fail with FT_DEVICE_NOT_OPENED, since the
            // form's port now holds the device.
            Assert.Equal(FTDI.FT_STATUS.FT_DEVICE_NOT_OPENED, new FTDI().OpenBySerialNumber(Reader.Serial));
        }
    }
}
