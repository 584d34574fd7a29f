/*
 * Orders event records by card code, read as hexadecimal, from the largest code to the smallest.
 */
using System;
using System.Collections.Generic;

namespace PatrolMasterProxy
{
    public class CompareCards : IComparer<EventRecord>
    {
        public int Compare(EventRecord evObj1, EventRecord evObj2)
        {
            // For codes 0A and 0B, 10 < 11 gives 1, so 0B sorts first.
            if (Convert.ToInt64(evObj1.CardCode, 16) == Convert.ToInt64(evObj2.CardCode, 16))
                return 0;
            else
                if (Convert.ToInt64(evObj1.CardCode, 16) < Convert.ToInt64(evObj2.CardCode, 16))
                    return 1;
                else
                    return -1;
        }
    }
}
