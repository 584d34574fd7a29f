/*
 * Carries the outcome of identifying a reader as event data. One constructor takes only the
 * identified flag. The other takes a port and a reader id and derives the flag from the id. Port
 * and id stay empty strings unless the second constructor sets them.
 */
using System;

namespace PatrolMaster3
{
    /// <summary>
    /// Whether a reader is identified, and on which port with which id; empty strings mean none.
    /// </summary>
    public class Patrol2ReaderIdentifiedEventArgs : EventArgs
    {
        private readonly bool _identified;
        private readonly string _port = string.Empty;
        private readonly string _readerId = string.Empty;

        public Patrol2ReaderIdentifiedEventArgs(bool identified)
        {
            _identified = identified;
        }

        public Patrol2ReaderIdentifiedEventArgs(string port, string readerId)
        {
            _port = port;
            _readerId = readerId;
            // Only the reader id decides the flag, whatever the port. For example, ("COM3", "")
            // gives Identified false.
            _identified = readerId != string.Empty;
        }

        public bool Identified
        {
            get { return _identified; }
        }

        public string Port
        {
            get { return _port; }
        }

        public string ReaderId
        {
            get { return _readerId; }
        }
    }
}
