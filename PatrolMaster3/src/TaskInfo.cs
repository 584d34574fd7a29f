/*
 * Carries two integers, MaxTasks and SleepTime, set through the second constructor or the
 * properties without any range check. The parameterless constructor leaves both at zero.
 */
namespace PatrolMaster3
{
    public class TaskInfo
    {
        int maxTasks;
        int sleepTime;

        public TaskInfo()
        {

        }

        public TaskInfo(int initMaxTasks, int initSleepTime)
        {
            maxTasks = initMaxTasks;
            sleepTime = initSleepTime;
        }

        public int MaxTasks
        {
            get
            {
                return maxTasks;
            }

            set
            {
                maxTasks = value;
            }
        }

        public int SleepTime
        {
            get
            {
                return sleepTime;
            }

            set
            {
                sleepTime = value;
            }
        }

    }
}
