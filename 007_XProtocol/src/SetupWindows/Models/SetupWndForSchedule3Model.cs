/*
 * Backs a schedule setup form with ten steps, each holding a run time, a temperature and a stop
 * time as strings plus a use flag, alongside schedule-wide text for use state, current step and
 * finish. Every field has its own plain property, and no setter raises a change notification.
 * Callers assign properties and then call UIUpdate, or call init to blank the whole form. Both end
 * with one notification for all properties, so bound controls refresh in a single pass.
 */
using XControls;

namespace XProtocol.SetupWindows.Models
{
    public class SetupWndForSchedule3Model : BaseNotifyPropertyChanged 
    {
        /// <summary>
        /// All text fields start as null until init runs, after which they hold empty strings.
        /// </summary>
        private string useSchedule;
        private bool showHumi;
        private string setStep;
        private string setFinish;
        /// <summary>
        /// Step fields are numbered 01 to 10 with no array behind them, so adding a step means a
        /// new field trio, property trio, use flag and init lines.
        /// </summary>
        private string setRunTime01;
        private string setTemp01;
        private string setStopTime01;
        private string setRunTime02;
        private string setTemp02;
        private string setStopTime02;
        private string setRunTime03;
        private string setTemp03;
        private string setStopTime03;
        private string setRunTime04;
        private string setTemp04;
        private string setStopTime04;
        private string setRunTime05;
        private string setTemp05;
        private string setStopTime05;
        private string setRunTime06;
        private string setTemp06;
        private string setStopTime06;
        private string setRunTime07;
        private string setTemp07;
        private string setStopTime07;
        private string setRunTime08;
        private string setTemp08;
        private string setStopTime08;
        private string setRunTime09;
        private string setTemp09;
        private string setStopTime09;
        private string setRunTime10;
        private string setTemp10;
        private string setStopTime10;
        /// <summary>
        /// Use flags pair by number with the step fields above; Step1Use belongs to SetRunTime01,
        /// SetTemp01 and SetStopTime01.
        /// </summary>
        private bool step1Use;
        private bool step2Use;
        private bool step3Use;
        private bool step4Use;
        private bool step5Use;
        private bool step6Use;
        private bool step7Use;
        private bool step8Use;
        private bool step9Use;
        private bool step10Use;

        /// <summary>
        /// Kept as text rather than a bool, so whatever string the caller writes reaches the
        /// binding unchanged.
        /// </summary>
        public string UseSchedule
        {
            get => useSchedule;
            set => useSchedule = value;
        }

        /// <summary>
        /// Unlike the other flags, this one is not tied to a step; init resets it to false.
        /// </summary>
        public bool ShowHumi
        {
            get => showHumi;
            set => showHumi = value;
        }

        /// <summary>
        /// Assigning here does not update the screen until UIUpdate or init runs.
        /// </summary>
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

        /// <summary>
        /// The first step's values; each later step repeats the same trio of run time, temperature
        /// and stop time.
        /// </summary>
        public string SetRunTime01
        {
            get => setRunTime01;
            set => setRunTime01 = value;
        }

        public string SetTemp01
        {
            get => setTemp01;
            set => setTemp01 = value;
        }

        /// <summary>
        /// Stop time is the third value of each step trio; the model stores only text, so its unit
        /// and format are left to the caller.
        /// </summary>
        public string SetStopTime01
        {
            get => setStopTime01;
            set => setStopTime01 = value;
        }

        public string SetRunTime02
        {
            get => setRunTime02;
            set => setRunTime02 = value;
        }

        public string SetTemp02
        {
            get => setTemp02;
            set => setTemp02 = value;
        }

        public string SetStopTime02
        {
            get => setStopTime02;
            set => setStopTime02 = value;
        }

        public string SetRunTime03
        {
            get => setRunTime03;
            set => setRunTime03 = value;
        }

        public string SetTemp03
        {
            get => setTemp03;
            set => setTemp03 = value;
        }

        public string SetStopTime03
        {
            get => setStopTime03;
            set => setStopTime03 = value;
        }

        public string SetRunTime04
        {
            get => setRunTime04;
            set => setRunTime04 = value;
        }

        public string SetTemp04
        {
            get => setTemp04;
            set => setTemp04 = value;
        }

        public string SetStopTime04
        {
            get => setStopTime04;
            set => setStopTime04 = value;
        }

        public string SetRunTime05
        {
            get => setRunTime05;
            set => setRunTime05 = value;
        }

        public string SetTemp05
        {
            get => setTemp05;
            set => setTemp05 = value;
        }

        public string SetStopTime05
        {
            get => setStopTime05;
            set => setStopTime05 = value;
        }

        public string SetRunTime06
        {
            get => setRunTime06;
            set => setRunTime06 = value;
        }

        public string SetTemp06
        {
            get => setTemp06;
            set => setTemp06 = value;
        }

        public string SetStopTime06
        {
            get => setStopTime06;
            set => setStopTime06 = value;
        }

        public string SetRunTime07
        {
            get => setRunTime07;
            set => setRunTime07 = value;
        }

        public string SetTemp07
        {
            get => setTemp07;
            set => setTemp07 = value;
        }

        public string SetStopTime07
        {
            get => setStopTime07;
            set => setStopTime07 = value;
        }

        public string SetRunTime08
        {
            get => setRunTime08;
            set => setRunTime08 = value;
        }

        public string SetTemp08
        {
            get => setTemp08;
            set => setTemp08 = value;
        }

        public string SetStopTime08
        {
            get => setStopTime08;
            set => setStopTime08 = value;
        }

        public string SetRunTime09
        {
            get => setRunTime09;
            set => setRunTime09 = value;
        }

        public string SetTemp09
        {
            get => setTemp09;
            set => setTemp09 = value;
        }

        public string SetStopTime09
        {
            get => setStopTime09;
            set => setStopTime09 = value;
        }

        /// <summary>
        /// Last step trio; the model has no step numbers beyond 10.
        /// </summary>
        public string SetRunTime10
        {
            get => setRunTime10;
            set => setRunTime10 = value;
        }

        public string SetTemp10
        {
            get => setTemp10;
            set => setTemp10 = value;
        }

        public string SetStopTime10
        {
            get => setStopTime10;
            set => setStopTime10 = value;
        }

        /// <summary>
        /// Step use flags default to false, so a fresh instance treats every step as unused.
        /// </summary>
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

        public bool Step6Use
        {
            get => step6Use;
            set => step6Use = value;
        }

        public bool Step7Use
        {
            get => step7Use;
            set => step7Use = value;
        }

        public bool Step8Use
        {
            get => step8Use;
            set => step8Use = value;
        }

        public bool Step9Use
        {
            get => step9Use;
            set => step9Use = value;
        }

        public bool Step10Use
        {
            get => step10Use;
            set => step10Use = value;
        }

        /// <summary>
        /// Resets every property to empty text or false through the setters, then notifies once;
        /// since the setters do not notify, that final call is what makes the cleared values
        /// visible.
        /// </summary>
        public void init()
        {
            // Empty string, not null, so text bindings show a blank field after a reset.
            UseSchedule = string.Empty;
            ShowHumi = false;
            SetStep = string.Empty;
            SetFinish = string.Empty;

            // Step values are cleared in step order, one trio per step.
            SetRunTime01 = string.Empty;
            SetTemp01 = string.Empty;
            SetStopTime01 = string.Empty;
            SetRunTime02 = string.Empty;
            SetTemp02 = string.Empty;
            SetStopTime02 = string.Empty;
            SetRunTime03 = string.Empty;
            SetTemp03 = string.Empty;
            SetStopTime03 = string.Empty;
            SetRunTime04 = string.Empty;
            SetTemp04 = string.Empty;
            SetStopTime04 = string.Empty;
            SetRunTime05 = string.Empty;
            SetTemp05 = string.Empty;
            SetStopTime05 = string.Empty;
            SetRunTime06 = string.Empty;
            SetTemp06 = string.Empty;
            SetStopTime06 = string.Empty;
            SetRunTime07 = string.Empty;
            SetTemp07 = string.Empty;
            SetStopTime07 = string.Empty;
            SetRunTime08 = string.Empty;
            SetTemp08 = string.Empty;
            SetStopTime08 = string.Empty;
            SetRunTime09 = string.Empty;
            SetTemp09 = string.Empty;
            SetStopTime09 = string.Empty;
            SetRunTime10 = string.Empty;
            SetTemp10 = string.Empty;
            SetStopTime10 = string.Empty;

            // All ten steps become unused.
            Step1Use = false;
            Step2Use = false;
            Step3Use = false;
            Step4Use = false;
            Step5Use = false;
            Step6Use = false;
            Step7Use = false;
            Step8Use = false;
            Step9Use = false;
            Step10Use = false;

            // An empty name covers every property, so one event stands for all forty-four
            // properties that the setters left unannounced.
            NotifyPropertyChanged("");
        }

        /// <summary>
        /// Raises only the all-properties notification without clearing anything; call it after
        /// assigning properties directly so bound controls pick up the new values.
        /// </summary>
        public void UIUpdate()
        {
            NotifyPropertyChanged("");
        }
    }    
}
