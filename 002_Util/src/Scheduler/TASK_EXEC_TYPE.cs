/*
 * Lists the ways a scheduled task can be executed.
 */
namespace Util.Scheduler
{
    public enum TASK_EXEC_TYPE
    {
        NORMAL, REPETITION, TIME
    }
}
