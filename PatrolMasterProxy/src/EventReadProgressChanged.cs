/*
 * Progress callback carrying a percentage plus the current and total event counts.
 */
namespace PatrolMasterProxy
{
    public delegate void EventReadProgressChanged(int percent, int curEvent, int ofTotal);
}
