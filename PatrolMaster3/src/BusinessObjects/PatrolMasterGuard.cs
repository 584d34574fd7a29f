/*
 * Holds a guard's first name, last name and card code as settable strings.
 */
namespace PatrolMaster3.BusinessObjects
{
    public class PatrolMasterGuard
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CardCode { get; set; }
    }
}
