/*
 * Contract for looking up a control point by card code and adding a new one.
 */
using PatrolMaster3.BusinessObjects;

namespace PatrolMaster3.DataLayer
{
    public interface IControlPointDataLayer
    {
        PatrolMasterControlPoint GetControlPoint(string cardCode);
        bool AddControlPoint(PatrolMasterControlPoint cp);
    }
}
