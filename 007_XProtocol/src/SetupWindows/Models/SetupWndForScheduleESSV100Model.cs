/*
 * Backs a schedule setup form with five steps, each a run time and an end time as strings with a
 * use flag, plus schedule-wide text for use state, current step and finish, and a ShowHumi switch.
 * Setters store values without notifying. Callers assign properties and then call UIUpdate, or
 * call init to clear the form, and each ends with one notification for all properties.
 */
using XControls;

namespace XProtocol.SetupWindows.Models
{
    public class SetupWndForScheduleESSV100Model : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Text fields are null until init runs and empty strings afterwards.
        /// </summary>
        private string useSchedule;
        private bool showHumi;
        private string setStep;
        private string setFinish;
        /// <summary>
        /// Steps 01 to 05 are separate fields; each step is a pair of run time and end time with no
        /// temperature value.
        /// </summary>
        private string setRunTime01;
        private string setEndTime01;
        private string setRunTime02;
        private string setEndTime02;
        private string setRunTime03;
        private string setEndTime03;
        private string setRunTime04;
        private string setEndTime04;
        private string setRunTime05;
        private string setEndTime05;
        /// <summary>
        /// Step1Use to Step5Use match the step pairs by number.
        /// </summary>
        private bool step1Use;
        private bool step2Use;
        private bool step3Use;
        private bool step4Use;
        private bool step5Use;

        public string UseSchedule
        {
            get => useSchedule;
            set => useSchedule = value;
        }

        /// <summary>
        /// A plain flag; init does not touch it, so it keeps its value across resets.
        /// </summary>
        public bool ShowHumi
        {
            get => showHumi;
            set => showHumi = value;
        }

        public string SetStep
        {
            get => setStep;
            set => setStep = value;
        }

        public string SetFinish
        {
            get => setFinish;
            set => setFinish = value;
        }

        public string SetRunTime01
        {
            get => setRunTime01;
            set => setRunTime01 = value;
        }

        public string SetEndTime01
        {
            get => setEndTime01;
            set => setEndTime01 = value;
        }

        public string SetRunTime02
        {
            get => setRunTime02;
            set => setRunTime02 = value;
        }

        public string SetEndTime02
        {
            get => setEndTime02;
            set => setEndTime02 = value;
        }

        public string SetRunTime03
        {
            get => setRunTime03;
            set => setRunTime03 = value;
        }

        public string SetEndTime03
        {
            get => setEndTime03;
            set => setEndTime03 = value;
        }

        public string SetRunTime04
        {
            get => setRunTime04;
            set => setRunTime04 = value;
        }

        public string SetEndTime04
        {
            get => setEndTime04;
            set => setEndTime04 = value;
        }

        public string SetRunTime05
        {
            get => setRunTime05;
            set => setRunTime05 = value;
        }

        public string SetEndTime05
        {
            get => setEndTime05;
            set => setEndTime05 = value;
        }

        public bool Step1Use
        {
            get => step1Use;
            set => step1Use = value;
        }

        public bool Step2Use
        {
            get => step2Use;
            set => step2Use = value;
        }

        public bool Step3Use
        {
            get => step3Use;
            set => step3Use = value;
        }

        public bool Step4Use
        {
            get => step4Use;
            set => step4Use = value;
        }

        public bool Step5Use
        {
            get => step5Use;
            set => step5Use = value;
        }

        /// <summary>
        /// Blanks the schedule text, all five step pairs and the use flags through the setters,
        /// then notifies once; ShowHumi is left as it was.
        /// </summary>
        public void init()
        {
            UseSchedule = string.Empty;
            SetStep = string.Empty;
            SetFinish = string.Empty;

            SetRunTime01 = string.Empty;
            SetEndTime01 = string.Empty;
            SetRunTime02 = string.Empty;
            SetEndTime02 = string.Empty;
            SetRunTime03 = string.Empty;
            SetEndTime03 = string.Empty;
            SetRunTime04 = string.Empty;
            SetEndTime04 = string.Empty;
            SetRunTime05 = string.Empty;
            SetEndTime05 = string.Empty;

            Step1Use = false;
            Step2Use = false;
            Step3Use = false;
            Step4Use = false;
            Step5Use = false;

            // One empty-name notification refreshes every bound property, covering the setters
            // above, which raised none.
            NotifyPropertyChanged("");
        }

        /// <summary>
        /// Raises only the all-properties notification; call it after assigning properties so the
        /// new values show.
        /// </summary>
        public void UIUpdate()
        {
            NotifyPropertyChanged("");
        }
    }
}
