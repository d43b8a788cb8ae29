/*
 * Base for scheduled work, bundling a name, a job delegate with its argument, a completion
 * callback and an execution type. Subclasses decide readiness in IsReady and run the work in
 * DoWork, updating IsWorking and IsDone through the protected setters.
 */
using System;

namespace Util.Scheduler
{
    public abstract class BaseTask
    {
        private string m_name;
        private Action<object> m_job;
        private Action m_completion;
        private object m_job_param;
        private bool m_is_working;
        private TASK_EXEC_TYPE m_exec_type;
        private bool m_is_done;

        public string Name { get { return m_name; } set { m_name = value; } }

        public Action<object> Job { get { return m_job; } set { m_job = value; } }

        /// <summary>
        /// Private setter, so the callback can be supplied only through the five-argument
        /// constructor.
        /// </summary>
        public Action CompletionCallback { get { return m_completion; } private set { m_completion = value; } }

        public object JobParam { get { return m_job_param; } set { m_job_param = value; } }

        public bool IsWorking { get { return m_is_working; } protected set { m_is_working = value; } }

        /// <summary>
        /// Private setter, so the execution type can be set only through the five-argument
        /// constructor.
        /// </summary>
        public TASK_EXEC_TYPE ExecType { get { return m_exec_type; } private set { m_exec_type = value; } }

        public bool IsDone { get { return m_is_done; } protected set { m_is_done = value; } }

        /// <summary>
        /// Leaves Name, Job, JobParam and CompletionCallback null and ExecType at the zero value of
        /// TASK_EXEC_TYPE.
        /// </summary>
        public BaseTask()
        {
            this.IsWorking = false;
            this.IsDone = false;
        }

        public BaseTask(string name, TASK_EXEC_TYPE exec_type, Action<object> job, object job_param, Action completion)
        {
            this.Name = name;
            this.ExecType = exec_type;
            this.Job = job;
            this.JobParam = job_param;
            this.CompletionCallback = completion;

            this.IsWorking = false;
            this.IsDone = false;
        }

        /// <summary>
        /// Subclasses use this to report whether DoWork may run now.
        /// </summary>
        public abstract bool IsReady();
        public abstract void DoWork();

    }

}
