/*
 * Event data carrying one flag that tells handlers whether a tour comparison finished; the flag
 * stays settable after construction.
 */
using System;

namespace PatrolMaster3
{
    public class TourComparedEvArgs:EventArgs
    {
        private bool _comparisonDone;

        public TourComparedEvArgs(bool _compDone)
        {
            _comparisonDone = _compDone;
        }

        public bool ComparisonDone { get { return _comparisonDone; } set { _comparisonDone = value; } }
    }
}
