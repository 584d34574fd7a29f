using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using FTD2XX_NET;

namespace PatrolMasterProxy
{
    /// <summary>
    /// The reader on the FTDI cable whose serial number is the port name (COMPort, PortName and
    /// FTDIDeviceSerial are one value). Each command opens the device on demand and enters
    /// communication mode first when needed.
    /// Wire format, where the code leaves it open in its plainest form:
    /// - a request is 45 6D letter [parameters] BCC, the reply 45 6D letter [payload] BCC, the BCC
    ///   being GetBCC of every byte before it; a command with no data is answered by the bare frame;
    /// - numbers are big-endian; the clock (A's payload, B's parameters) is year (2), month, day,
    ///   hour, minute, second; C answers 2 bytes, F 5 (the card code), J 1, K 6;
    /// - D takes b (1) and the offset (2) and answers a count k (1, at most 255) and k events of 8;
    /// - G and H take the paragraph number (1), G adds its 16 bytes, H answers them;
    /// - M takes the index (2), N the index (1), then the 32 bytes of the record.
    /// </summary>
    public class Patrol2Lcd : Component
    {
        private const uint ReadTimeout = 1000;
        private const int EventSize = 8;

        private readonly object _lock = new object();
        private readonly FTDI _readerPort = new FTDI();
        private string _portName = string.Empty;
        private string _openSerial;
        private bool _communicationMode;
        private DateTime _lastCommandTime;
        private FTDI.FT_DEVICE_INFO_NODE[] _ftdiDeviceList;

        public Patrol2Lcd()
        {
        }

        public Patrol2Lcd(IContainer container)
        {
            container.Add(this);
        }

        public string COMPort
        {
            get { return _portName; }
            set { _portName = value; }
        }

        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

        public string FTDIDeviceSerial
        {
            get { return _portName; }
            set { _portName = value; }
        }

        public FTDI.FT_DEVICE_INFO_NODE[] FtdiDeviceList
        {
            get { return _ftdiDeviceList; }
            set { _ftdiDeviceList = value; }
        }

        public FTDI ReaderPort
        {
            get { return _readerPort; }
        }

        public string Version
        {
            get { return "1.1.0.0"; }
        }

        public DateTime LastCommandTime
        {
            get { return _lastCommandTime; }
        }

        public static byte[] SubArray(byte[] data, int index, int length)
        {
            byte[] result = new byte[length];
            Array.Copy(data, index, result, 0, length);
            return result;
        }

        public static byte[] ConvertTo1250ByteArray(string s)
        {
            return Encoding.GetEncoding(1250).GetBytes(s);
        }

        public static byte GetHighByte(short value)
        {
            return (byte)(value >> 8);
        }

        public static byte GetLowByte(short value)
        {
            return (byte)value;
        }

        /// <summary>
        /// One entry a device, "description;serial".
        /// </summary>
        public List<string> GetFTDIDeviceList()
        {
            uint count = 0;
            _readerPort.GetNumberOfDevices(ref count);
            _ftdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[count];
            _readerPort.GetDeviceList(_ftdiDeviceList);
            List<string> devices = new List<string>();
            foreach (FTDI.FT_DEVICE_INFO_NODE node in _ftdiDeviceList)
            {
                devices.Add(node.Description + ";" + node.SerialNumber);
            }
            return devices;
        }

        /// <summary>
        /// False when the device cannot be opened; true when it is open already.
        /// </summary>
        public bool OpenPort()
        {
            lock (_lock)
            {
                if (IsOpenOnPort())
                    return true;
                if (Connect() != FTDI.FT_STATUS.FT_OK)
                    return false;
                GoToCommunicationMode();
                return true;
            }
        }

        public void ClosePort()
        {
            lock (_lock)
            {
                if (!_readerPort.IsOpen)
                    return;
                try
                {
                    if (_communicationMode)
                        EndCommunicationMode();
                }
                finally
                {
                    _readerPort.Close();
                }
            }
        }

        /// <summary>
        /// False when the device is closed; a device that does not answer as a reader throws
        /// Patrol2WrongPortException.
        /// </summary>
        public bool IsPatrolPortOpen()
        {
            lock (_lock)
            {
                if (!_readerPort.IsOpen)
                    return false;
                GoToCommunicationMode();
                return true;
            }
        }

        public void GoToCommunicationMode()
        {
            lock (_lock)
            {
                Open();
                Transfer(PatrolLCDCommand.GoToCommunicationMode, 0);
                _communicationMode = true;
            }
        }

        public void EndCommunicationMode()
        {
            lock (_lock)
            {
                Execute(PatrolLCDCommand.EndCommunicationMode, 0);
                _communicationMode = false;
            }
        }

        public DateTime ReadRealTimeClock()
        {
            byte[] p = Execute(PatrolLCDCommand.ReadRealTimeClock, 7);
            return new DateTime(p[0] * 256 + p[1], p[2], p[3], p[4], p[5], p[6]);
        }

        public void SetRealTimeClock(DateTime dt)
        {
            List<byte> frame = PatrolLCDCommand.SetRealTimeClock;
            frame.AddRange(new byte[] { GetHighByte((short)dt.Year), GetLowByte((short)dt.Year), (byte)dt.Month, (byte)dt.Day, (byte)dt.Hour, (byte)dt.Minute, (byte)dt.Second });
            Execute(frame, 0);
        }

        public int ReadEventsCount()
        {
            byte[] p = Execute(PatrolLCDCommand.ReadEventsCount, 2);
            return p[0] * 256 + p[1];
        }

        /// <summary>
        /// The events the reader counts, read in blocks from the start of its memory.
        /// </summary>
        public EventRecord[] ReadEvents()
        {
            int count = ReadEventsCount();
            List<EventRecord> events = new List<EventRecord>();
            while (events.Count < count)
            {
                EventRecord[] block = ReadEvents(0, (short)events.Count);
                if (block.Length == 0)
                    break;
                events.AddRange(block);
            }
            return events.GetRange(0, Math.Min(count, events.Count)).ToArray();
        }

        /// <summary>
        /// One block of up to 255 events from the given index of the event memory, erased events
        /// included; none past its end.
        /// </summary>
        public EventRecord[] ReadEvents(byte b, short offset)
        {
            List<byte> frame = PatrolLCDCommand.ReadEvents;
            frame.AddRange(new byte[] { b, GetHighByte(offset), GetLowByte(offset) });
            byte[] p = Execute(frame, -1);
            EventRecord[] events = new EventRecord[p[0]];
            for (int i = 0; i < events.Length; i++)
            {
                events[i] = new EventRecord(SubArray(p, 1 + i * EventSize, EventSize));
            }
            return events;
        }

        public void EraseEvents()
        {
            Execute(PatrolLCDCommand.EraseEvents, 0);
        }

        public string ReadCard()
        {
            return BitConverter.ToString(Execute(PatrolLCDCommand.ReadCard, 5)).Replace("-", "");
        }

        public void WriteConfig(ConfigurationRecord config)
        {
            for (int n = 0; n < config.NumberOfConfigurationParagraphs; n++)
            {
                List<byte> frame = PatrolLCDCommand.WriteConfig;
                frame.Add((byte)n);
                frame.AddRange(config.ConfigurationParagraph(n));
                Execute(frame, 0);
            }
        }

        public ConfigurationRecord ReadConfig()
        {
            byte[] raw = new byte[GetExtras().MaxConfigSize];
            for (int n = 0; n < raw.Length / PatrolConstants.CONFIG_PARAGRAPH_SIZE; n++)
            {
                List<byte> frame = PatrolLCDCommand.ReadConfig;
                frame.Add((byte)n);
                Array.Copy(Execute(frame, PatrolConstants.CONFIG_PARAGRAPH_SIZE), 0, raw, n * PatrolConstants.CONFIG_PARAGRAPH_SIZE, PatrolConstants.CONFIG_PARAGRAPH_SIZE);
            }
            return new ConfigurationRecord(raw);
        }

        public void ClearConfig()
        {
            Execute(PatrolLCDCommand.ClearConfig, 0);
        }

        public byte GetCRC()
        {
            return Execute(PatrolLCDCommand.GetCRC, 1)[0];
        }

        public ExtrasRecord GetExtras()
        {
            return new ExtrasRecord(Execute(PatrolLCDCommand.GetExtras, 6));
        }

        public void ClearLabels()
        {
            Execute(PatrolLCDCommand.ClearLabels, 0);
        }

        public void DefLabel(short index, LabelRecord l)
        {
            List<byte> frame = PatrolLCDCommand.DefLabel;
            frame.AddRange(new byte[] { GetHighByte(index), GetLowByte(index) });
            frame.AddRange(l.GetRawLabelRecord());
            Execute(frame, 0);
        }

        public void DefineTranslationString(byte index, Patrol2TranslationRecord t)
        {
            List<byte> frame = PatrolLCDCommand.DefString;
            frame.Add(index);
            frame.AddRange(t.GetRawTranslationRecord());
            Execute(frame, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _readerPort.Close();
            base.Dispose(disposing);
        }

        private bool IsOpenOnPort()
        {
            return _readerPort.IsOpen && _openSerial == _portName;
        }

        private FTDI.FT_STATUS Connect()
        {
            _readerPort.Close();
            _communicationMode = false;
            FTDI.FT_STATUS status = _readerPort.OpenBySerialNumber(_portName);
            if (status == FTDI.FT_STATUS.FT_OK)
            {
                _openSerial = _portName;
                _readerPort.SetTimeouts(ReadTimeout, ReadTimeout);
            }
            return status;
        }

        /// <summary>
        /// Opens the device of the port name unless it is open already: an unknown name throws
        /// Patrol2WrongPortException, a device held elsewhere UnauthorizedAccessException.
        /// </summary>
        private void Open()
        {
            if (IsOpenOnPort())
                return;
            FTDI.FT_STATUS status = Connect();
            if (status == FTDI.FT_STATUS.FT_DEVICE_NOT_FOUND)
                throw new Patrol2WrongPortException();
            if (status != FTDI.FT_STATUS.FT_OK)
                throw new UnauthorizedAccessException();
        }

        /// <summary>
        /// Sends one command in communication mode and returns the payload of its reply.
        /// </summary>
        private byte[] Execute(List<byte> frame, int payloadLength)
        {
            lock (_lock)
            {
                Open();
                if (!_communicationMode)
                    GoToCommunicationMode();
                return Transfer(frame, payloadLength);
            }
        }

        /// <summary>
        /// Sends the frame with its BCC and reads the reply: payloadLength bytes, or for -1 a count
        /// byte and that many events. No reply or another header throws Patrol2WrongPortException,
        /// a short reply or a wrong BCC Patrol2CommunicationError.
        /// </summary>
        private byte[] Transfer(List<byte> frame, int payloadLength)
        {
            byte letter = frame[2];
            frame.Add(PatrolLCDCommand.GetBCC(frame.ToArray()));
            uint written = 0;
            _readerPort.Write(frame.ToArray(), frame.Count, ref written);

            List<byte> reply = new List<byte>(Receive(3));
            if (reply.Count < 3 || reply[0] != PatrolLCDCommand.STA1 || reply[1] != PatrolLCDCommand.STA2 || reply[2] != letter)
                throw new Patrol2WrongPortException();
            if (payloadLength < 0)
            {
                reply.AddRange(Receive(1));
                payloadLength = reply.Count > 3 ? 1 + reply[3] * EventSize : 1;
            }
            reply.AddRange(Receive(payloadLength + 4 - reply.Count));
            byte[] received = reply.ToArray();
            if (received.Length != payloadLength + 4 || PatrolLCDCommand.GetBCC(SubArray(received, 0, payloadLength + 3)) != received[payloadLength + 3])
                throw new Patrol2CommunicationError();
            _lastCommandTime = DateTime.Now;
            return SubArray(received, 3, payloadLength);
        }

        private byte[] Receive(int count)
        {
            byte[] buffer = new byte[count];
            int total = 0;
            while (total < count)
            {
                byte[] chunk = new byte[count - total];
                uint read = 0;
                _readerPort.Read(chunk, (uint)chunk.Length, ref read);
                if (read == 0)
                    break;
                Array.Copy(chunk, 0, buffer, total, read);
                total += (int)read;
            }
            return SubArray(buffer, 0, total);
        }
    }
}
