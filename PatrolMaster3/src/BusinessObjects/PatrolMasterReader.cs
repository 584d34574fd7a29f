/*
 * Holds one reader's data as loaded from the Readers table: its ID, description, assigned tour and
 * four comment slots.
 */
namespace PatrolMaster3.BusinessObjects
{
    public class PatrolMasterReader
    {
        public string ReaderId { get; set; }
        public string Description { get; set; }
        public PatrolMasterTour Tour { get; set; }
        public PatrolMasterComment Comment1;
        public PatrolMasterComment Comment2;
        public PatrolMasterComment Comment3;
        public PatrolMasterComment Comment4;
    }
}
