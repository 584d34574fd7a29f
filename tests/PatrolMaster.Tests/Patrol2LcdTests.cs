/*
 * Checks Patrol2Lcd's public commands against a reader plugged in afresh for each test with the
 * same two events. xUnit builds a new instance per test, so the constructor sets the starting
 * state and Dispose resets the one static switch. The tests pin three behaviours. Commands open
 * the port themselves. A refused port gives false from OpenPort and exceptions from later
 * commands. Erasing keeps the records in memory.
 */
using System;
using FTD2XX_NET;
using PatrolMasterProxy;
using Xunit;

namespace PatrolMaster.Tests
{
    /// <summary>
    /// The rules Patrol2Lcd's commands rest on: opening, event memory and its errors.
    /// </summary>
    public class Patrol2LcdTests : IDisposable
    {
        private readonly Patrol2Lcd _lcd = new Patrol2Lcd();

        public Patrol2LcdTests()
        {
            Reader.PlugIn("2026-03-15 08:30:20 0A004FE19E", "2026-03-15 09:05:00 0A004FDC5B");
            _lcd.COMPort = Reader.Serial;
        }

        public void Dispose()
        {
            // LineNoise is static; without this reset, one test's broken replies would reach the
            // next test.
            StandInReader.LineNoise = false;
            _lcd.Dispose();
        }

        [Fact]
        public void ErasedEventsAreNotCountedButStayInMemory()
        {
            Assert.Equal(new[] { "0A004FE19E", "0A004FDC5B" }, Array.ConvertAll(_lcd.ReadEvents(), e => e.CardCode));
            _lcd.EraseEvents();
            Assert.Empty(_lcd.ReadEvents());
            // After the erase, 0 and 0 still return all 255 memory records: the second keeps its
            // card code and the unwritten third is not correct.
            EventRecord[] memory = _lcd.ReadEvents(0, 0);
            Assert.Equal(255, memory.Length);
            Assert.Equal("0A004FDC5B", memory[1].CardCode);
            Assert.False(memory[2].IsCorrect);
            Assert.Empty(_lcd.ReadEvents(0, 1024));
        }

        [Fact]
        public void AnUnknownPortIsRefused()
        {
            _lcd.COMPort = "OTHER";
            Assert.False(_lcd.OpenPort());
            Assert.Throws<Patrol2WrongPortException>(() => _lcd.ReadConfig());
            _lcd.COMPort = "";
            Assert.Throws<Patrol2WrongPortException>(() => _lcd.ReadRealTimeClock());
        }

        [Fact]
        public void AReaderHeldElsewhereIsRefused()
        {
            FTDI other = new FTDI();
            Assert.Equal(FTDI.FT_STATUS.FT_OK, other.OpenBySerialNumber(Reader.Serial));
            Assert.False(_lcd.OpenPort());
            Assert.Throws<UnauthorizedAccessException>(() => _lcd.ReadConfig());
            // The other handle must be closed first, or the last OpenPort would be refused again.
            other.Close();
            Assert.True(_lcd.OpenPort());
        }

        [Fact]
        public void ABrokenReplyIsACommunicationError()
        {
            Assert.True(_lcd.OpenPort());
            // The noise starts only after the port has opened, so the failure comes from the reply
            // itself.
            StandInReader.LineNoise = true;
            Assert.Throws<Patrol2CommunicationError>(() => _lcd.ReadEventsCount());
        }

        [Fact]
        public void ClosedPortIsNotOpenAndCommandsReopenIt()
        {
            Assert.False(_lcd.IsPatrolPortOpen());
            Assert.Equal(2, _lcd.ReadEventsCount());
            Assert.True(_lcd.IsPatrolPortOpen());
            // With the port closed underneath it, GetExtras still answers, reopening it as
            // ReadEventsCount did.
            _lcd.ReaderPort.Close();
            Assert.Equal(1024, _lcd.GetExtras().MaxEvents);
        }
    }
}
