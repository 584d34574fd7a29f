using System;

namespace PatrolMaster3.BusinessObjects
{
    /// <summary>
    /// A planned visit of a tour: the time of day and the checkpoint (null when its card is gone).
    /// </summary>
    public class PatrolMasterTourPoint
    {
        public short TourPointId { get; set; }
        public PatrolMasterControlPoint ControlPoint { get; set; }
        public DateTime VisitDate { get; set; }
    }
}
