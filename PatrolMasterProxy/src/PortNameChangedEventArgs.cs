using System;

namespace PatrolMasterProxy
{
    /// <summary>
    /// EventArgs used for portName changes
    /// </summary>
    public class PortNameChangedEventArgs : EventArgs
    {
        private string _portName;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pName">The port to communicate with</param>
        public PortNameChangedEventArgs(string pName)
        {
            this._portName = pName;
        }

        /// <summary>
        /// Settable after construction, so a handler can change the name that the raising code then
        /// reads back.
        /// </summary>
        public string PortName
        {
            get { return _portName; }
            set { _portName = value; }
        }

    }
}
