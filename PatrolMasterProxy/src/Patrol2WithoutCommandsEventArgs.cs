using System;

namespace PatrolMasterProxy
{
    /// <summary>
    /// EventArgs used to convey the information that no Commands have been sent to a Patrol 2 unit for
    /// timeWithoutCommands milliseconds
    /// </summary>
    public class Patrol2WithoutCommandsEventArgs : EventArgs
    {
        private int _timeWithoutCommands;
        /// <param name="_time">time in milliseconds</param>
        public Patrol2WithoutCommandsEventArgs(int _time)
        {
            _timeWithoutCommands = _time;
        }

        /// <summary>
        /// Value is in milliseconds, copied unchanged from the constructor argument; it is neither
        /// validated nor clamped.
        /// </summary>
        public int TimeWithoutCommands
        {
            get { return _timeWithoutCommands; }
            set { _timeWithoutCommands = value; }
        } 
    }
}
