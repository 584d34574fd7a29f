using System;

namespace PatrolMaster3.BusinessObjects
{
    /// <summary>
    /// One event of the history: when, of which type, and the card read.
    /// </summary>
    public class PatrolMasterEvent
    {
        public DateTime EventDate { get; set; }
        public short EventTypeId { get; set; }
        public string CardCode { get; set; }
    }
}
