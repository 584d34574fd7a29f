using System;

namespace PatrolMasterProxy
{
    /// <summary>
    /// Event Args to convey the information about how far a task has progressed.  Used to report progress
    /// </summary>
    public class Patrol2ProgressChangedEventArgs : EventArgs
    {
        private int _progress;
        /// <param name="progress">Progress in % of task complete</param>
        public Patrol2ProgressChangedEventArgs(int progress)
        {
            _progress = progress;
        }

        /// <summary>
        /// Percentage as given by the reporter; the range 0 to 100 is not enforced here.
        /// </summary>
        public int TaskProgress
        {
            get { return _progress; }
            set { _progress = value; }
        } 
    }
}
