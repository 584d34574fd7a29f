/*
 * Holds a guard's name and card code as two settable strings.
 */
namespace PatrolMaster3.UserControls
{
    public class ComboGuardItem
    {
        public string GuardName
        {
            get;set;
        }
        public string GuardCard
        {
            get;set;
        }
    }
}
