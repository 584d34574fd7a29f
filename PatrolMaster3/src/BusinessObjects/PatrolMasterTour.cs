/*
 * Describes a tour with its ID, its description and its list of tour points, plus four comment
 * slots shaped like a reader's.
 */
using System.Collections.Generic;

namespace PatrolMaster3.BusinessObjects
{
    public class PatrolMasterTour
    {
        public int TourId { get; set; }
        public string TourDescription { get; set; }
        public List<PatrolMasterTourPoint> TourPoints { get; set; }

        public PatrolMasterComment Comment1;
        public PatrolMasterComment Comment2;
        public PatrolMasterComment Comment3;
        public PatrolMasterComment Comment4;
    }
}
