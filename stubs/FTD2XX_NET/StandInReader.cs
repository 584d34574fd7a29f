// Stand-in for the hand-held guard-tour reader at the other end of the FTDI cable. It answers
// Patrol2Lcd's frames (45 6D <letter> [parameters] <BCC>) from its own memory: clock, event
// memory, configuration, labels, translation strings and the card held to it.
// Its events and card come from the plain file named by the environment variable PATROL_READER,
// one item a line ('#' starts a comment):
//   serial FTWS66VC                        the device's serial number, the port name (this one if none is given)
//   card 0A004FE19E                        the card held to the reader (ReadCard)
//   2026-03-15 08:30:20 0A004FE19E low     an event: date, time, card or event code, optional low-battery mark
// What is written to it stays in memory while the program runs and reads back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FTD2XX_NET
{
    public class StandInReader
    {
        private const int EventSize = 8;
        private const int MaxEvents = 1024;
        private const int ConfigSize = 1536;
        // Version 9, release 2, 1024 events, 80 labels of 32 bytes, XT 3.
        private static readonly byte[] Extras = { 9, 2, 4, 5, 32, 3 };
        // Parameter bytes each command letter takes between the letter and the BCC.
        private static readonly Dictionary<char, int> ParameterLengths = new Dictionary<char, int>
        {
            { '>', 0 }, { '<', 0 }, { 'A', 0 }, { 'B', 7 }, { 'C', 0 }, { 'D', 3 }, { 'E', 0 }, { 'F', 0 },
            { 'G', 17 }, { 'H', 1 }, { 'I', 0 }, { 'J', 0 }, { 'K', 0 }, { 'L', 0 }, { 'M', 34 }, { 'N', 33 }
        };

        private static StandInReader _connected;
        private static string _connectedFile;

        /// <summary>
        /// Set by a test alone: the reader's answers then reach the program with a wrong BCC.
        /// </summary>
        public static bool LineNoise;

        private readonly object _lock = new object();
        private readonly List<byte> _input = new List<byte>();
        private readonly List<byte> _output = new List<byte>();
        private readonly byte[] _events = Blank(MaxEvents * EventSize);
        private readonly byte[] _config = Blank(ConfigSize);
        private readonly Dictionary<int, byte[]> _labels = new Dictionary<int, byte[]>();
        private readonly Dictionary<int, byte[]> _translations = new Dictionary<int, byte[]>();
        private byte[] _card = Blank(5);
        private int _eventCount;
        private TimeSpan _clockOffset = TimeSpan.Zero;
        private bool _communicationMode;
        private bool _attached;

        public string Serial = "FTWS66VC";

        /// <summary>
        /// The reader plugged in: the one of the file PATROL_READER names, kept while that name stays.
        /// </summary>
        public static StandInReader Connected
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("PATROL_READER");
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                    return null;
                if (file != _connectedFile)
                {
                    _connected = new StandInReader(file);
                    _connectedFile = file;
                }
                return _connected;
            }
        }

        private StandInReader(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2 || words[0].StartsWith("#"))
                    continue;
                if (words[0] == "serial")
                    Serial = words[1];
                else if (words[0] == "card")
                    _card = HexToBytes(words[1]);
                else if (words.Length >= 3)
                {
                    DateTime date = DateTime.ParseExact(words[0] + " " + words[1], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                    bool lowBattery = words.Length > 3 && words[3] == "low";
                    Array.Copy(EncodeEvent(date, words[2], lowBattery), 0, _events, _eventCount * EventSize, EventSize);
                    _eventCount++;
                }
            }
        }

        internal bool Attach()
        {
            lock (_lock)
            {
                if (_attached)
                    return false;
                _attached = true;
                _input.Clear();
                _output.Clear();
                return true;
            }
        }

        internal void Detach()
        {
            lock (_lock)
            {
                _attached = false;
            }
        }

        internal void Receive(byte[] data, int count)
        {
            lock (_lock)
            {
                for (int i = 0; i < count; i++)
                    _input.Add(data[i]);
                while (_input.Count >= 3)
                {
                    int parameterLength;
                    if (_input[0] != 0x45 || _input[1] != 0x6D || !ParameterLengths.TryGetValue((char)_input[2], out parameterLength))
                    {
                        _input.RemoveAt(0);
                        continue;
                    }
                    if (_input.Count < parameterLength + 4)
                        return;
                    byte[] frame = _input.GetRange(0, parameterLength + 4).ToArray();
                    _input.RemoveRange(0, frame.Length);
                    if (Sum(frame, frame.Length - 1) == frame[frame.Length - 1])
                        Answer((char)frame[2], SubArray(frame, 3, parameterLength));
                }
            }
        }

        internal int Send(byte[] buffer, int count)
        {
            lock (_lock)
            {
                count = Math.Min(count, _output.Count);
                _output.CopyTo(0, buffer, 0, count);
                _output.RemoveRange(0, count);
                return count;
            }
        }

        /// <summary>
        /// Carries out one request; outside communication mode only '>' is answered.
        /// </summary>
        private void Answer(char letter, byte[] p)
        {
            if (letter != '>' && !_communicationMode)
                return;
            byte[] reply = new byte[0];
            switch (letter)
            {
                case '>': _communicationMode = true; break;
                case '<': _communicationMode = false; break;
                case 'A':
                    DateTime now = DateTime.Now.Add(_clockOffset);
                    reply = new byte[] { (byte)(now.Year >> 8), (byte)now.Year, (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second };
                    break;
                case 'B':
                    _clockOffset = new DateTime(p[0] * 256 + p[1], p[2], p[3], p[4], p[5], p[6]) - DateTime.Now;
                    break;
                case 'C': reply = new byte[] { (byte)(_eventCount >> 8), (byte)_eventCount }; break;
                case 'D':
                    int offset = p[1] * 256 + p[2];
                    int k = Math.Max(0, Math.Min(255, MaxEvents - offset));
                    reply = new byte[1 + k * EventSize];
                    reply[0] = (byte)k;
                    if (k > 0)
                        Array.Copy(_events, offset * EventSize, reply, 1, k * EventSize);
                    break;
                case 'E': _eventCount = 0; break;
                case 'F': reply = _card; break;
                case 'G':
                    if (p[0] * 16 < ConfigSize)
                        Array.Copy(p, 1, _config, p[0] * 16, 16);
                    break;
                case 'H': reply = SubArray(_config, Math.Min(p[0] * 16, ConfigSize - 16), 16); break;
                case 'I': Array.Copy(Blank(ConfigSize), _config, ConfigSize); break;
                case 'J': reply = new byte[] { _config[0] }; break;
                case 'K': reply = Extras; break;
                case 'L': _labels.Clear(); break;
                case 'M': _labels[p[0] * 256 + p[1]] = SubArray(p, 2, 32); break;
                case 'N': _translations[p[0]] = SubArray(p, 1, 32); break;
            }
            List<byte> frame = new List<byte> { 0x45, 0x6D, (byte)letter };
            frame.AddRange(reply);
            byte bcc = Sum(frame.ToArray(), frame.Count);
            frame.Add(LineNoise ? (byte)~bcc : bcc);
            _output.AddRange(frame);
        }

        /// <summary>
        /// The 8 bytes the reader keeps for an event (the year is not kept).
        /// </summary>
        private static byte[] EncodeEvent(DateTime date, string code, bool lowBattery)
        {
            byte[] record = new byte[EventSize];
            record[0] = (byte)((date.Month << 4) | (date.Day >> 1));
            record[1] = (byte)(((date.Day & 1) << 7) | (lowBattery ? 0x40 : 0) | date.Minute);
            record[2] = (byte)(((date.Second / 10) << 5) | date.Hour);
            Array.Copy(HexToBytes(code), 0, record, 3, 5);
            return record;
        }

        private static byte[] HexToBytes(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return bytes;
        }

        private static byte[] Blank(int size)
        {
            byte[] bytes = new byte[size];
            for (int i = 0; i < size; i++)
                bytes[i] = 0xFF;
            return bytes;
        }

        private static byte[] SubArray(byte[] data, int index, int length)
        {
            byte[] part = new byte[length];
            Array.Copy(data, index, part, 0, length);
            return part;
        }

        private static byte Sum(byte[] data, int count)
        {
            int sum = 0;
            for (int i = 0; i < count; i++)
                sum += data[i];
            return (byte)sum;
        }
    }
}
