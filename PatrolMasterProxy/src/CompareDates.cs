/*
 * Compares event records by EventDate so Array.Sort puts the earliest first. Equal dates give 0,
 * and since that sort is not stable, their order may change.
 */
using System.Collections.Generic;

namespace PatrolMasterProxy
{
    public class CompareDates : IComparer<EventRecord>
    {
        public int Compare(EventRecord evObj1, EventRecord evObj2)
        {
            // Events are ordered by ascending date.
            if (evObj1.EventDate == evObj2.EventDate)
                return 0;
            else
                if (evObj1.EventDate > evObj2.EventDate)
                    return 1;
                else 
                    return -1;
        }
    }
}
