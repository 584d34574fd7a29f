/*
 * Holds a task name and a status text as a plain mutable pair that callers read and set through
 * two properties.
 */
namespace PatrolMaster3
{
    public class TaskStatus
    {
        private string taskName;
        private string status;
       
        /// <summary>
        /// Leaves both fields null until TaskName and Status are assigned.
        /// </summary>
        public TaskStatus()
        {
        }

        public TaskStatus(string initTaskName, string initStatus)
        {
            taskName = initTaskName;
            status = initStatus;
        }
        public string TaskName
        {
            get
            {
                return taskName;
            }
            set { taskName = value; }
        }
        public string Status
        {
            get
            {
                return status;
            }
            set { status = value; }
        }
    }
}
