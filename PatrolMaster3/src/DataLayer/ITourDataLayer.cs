/*
 * Contract for reading the tour list, one tour by id, and a tour's visit points either as a list
 * or as a count.
 */
using System.Collections.Generic;
using PatrolMaster3.BusinessObjects;

namespace PatrolMaster3.DataLayer
{
    public interface ITourDataLayer
    {
        List<PatrolMasterTour> GetTourList();
        PatrolMasterTour GetTour(int tourId);
        List<PatrolMasterTourPoint> GetVisitPointsForTour(int tourid);
        int GetHowManyVisitPointsForTour(int tourid);
    }
}
