using System;
using System.Windows.Forms;

namespace PatrolMaster3
{
    /// <summary>
    /// Asks for the date before which events are deleted.
    /// </summary>
    public class EnterDateForDeleting_Events : PromptForm
    {
        private readonly DateTimePicker _deletionDate;

        public EnterDateForDeleting_Events() : base("Enter Date For Deleting Events")
        {
            _deletionDate = AddField("Deletion Date", new DateTimePicker());
        }

        public DateTime DeletionDate
        {
            get { return _deletionDate.Value.Date; }
        }
    }
}
