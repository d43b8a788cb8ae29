/*
 * Holds the editable state of a ten-step schedule setup window: a header of schedule, step and
 * finish text plus a humidity flag; run time, temperature and humidity text for each step; and ten
 * per-step flags. Every property setter only stores its field and raises no change event, so
 * callers assign values first and then call UIUpdate, or call init to clear everything, to emit
 * one notification covering the whole model. No value is parsed or range-checked here.
 */
using XControls;

namespace XProtocol.SetupWindows.Models
{
    /// <summary>
    /// Inherits NotifyPropertyChanged from BaseNotifyPropertyChanged, which is the only
    /// notification path used by this model.
    /// </summary>
    public class SetupWndForSchedule2Model : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Until init runs, these string fields are null rather than empty, so a reader must handle
        /// both states.
        /// </summary>
        string _UseSchedule;
        bool _ShowHumi;
        string _SetStep;
        string _SetFinish;

        /// <summary>
        /// Each numbered group of three strings belongs to one step; suffixes 01 to 10 line up with
        /// the unpadded Step1Use to Step10Use flags.
        /// </summary>
        string _SetRunTime01;
        string _SetTemp01;
        string _SetHumi01;

        string _SetRunTime02;
        string _SetTemp02;
        string _SetHumi02;

        string _SetRunTime03;
        string _SetTemp03;
        string _SetHumi03;

        string _SetRunTime04;
        string _SetTemp04;
        string _SetHumi04;

        string _SetRunTime05;
        string _SetTemp05;
        string _SetHumi05;

        string _SetRunTime06;
        string _SetTemp06;
        string _SetHumi06;

        string _SetRunTime07;
        string _SetTemp07;
        string _SetHumi07;

        string _SetRunTime08;
        string _SetTemp08;
        string _SetHumi08;

        string _SetRunTime09;
        string _SetTemp09;
        string _SetHumi09;

        string _SetRunTime10;
        string _SetTemp10;
        string _SetHumi10;


        /// <summary>
        /// Per-step booleans kept apart from the step's text values; nothing here ties a flag to
        /// whether its run time, temperature or humidity are filled in.
        /// </summary>
        bool _Step1Use;
        bool _Step2Use;
        bool _Step3Use;
        bool _Step4Use;
        bool _Step5Use;
        bool _Step6Use;
        bool _Step7Use;
        bool _Step8Use;
        bool _Step9Use;
        bool _Step10Use;


        /// <summary>
        /// Plain pass-through properties: assigning one does not notify bound views until UIUpdate
        /// or init is called.
        /// </summary>
        public string UseSchedule { get => _UseSchedule; set => _UseSchedule = value; }
        public bool ShowHumi { get => _ShowHumi; set => _ShowHumi = value; }
        public string SetStep { get => _SetStep; set => _SetStep = value; }
        public string SetFinish { get => _SetFinish; set => _SetFinish = value; }

        /// <summary>
        /// Step1
        /// </summary>
        public string SetRunTime01 { get => _SetRunTime01; set => _SetRunTime01 = value; }
        public string SetTemp01 { get => _SetTemp01; set => _SetTemp01 = value; }
        public string SetHumi01 { get => _SetHumi01; set => _SetHumi01 = value; }

        public string SetRunTime02 { get => _SetRunTime02; set => _SetRunTime02 = value; }
        public string SetTemp02 { get => _SetTemp02; set => _SetTemp02 = value; }
        public string SetHumi02 { get => _SetHumi02; set => _SetHumi02 = value; }

        public string SetRunTime03 { get => _SetRunTime03; set => _SetRunTime03 = value; }
        public string SetTemp03 { get => _SetTemp03; set => _SetTemp03 = value; }
        public string SetHumi03 { get => _SetHumi03; set => _SetHumi03 = value; }

        public string SetRunTime04 { get => _SetRunTime04; set => _SetRunTime04 = value; }
        public string SetTemp04 { get => _SetTemp04; set => _SetTemp04 = value; }
        public string SetHumi04 { get => _SetHumi04; set => _SetHumi04 = value; }

        public string SetRunTime05 { get => _SetRunTime05; set => _SetRunTime05 = value; }
        public string SetTemp05 { get => _SetTemp05; set => _SetTemp05 = value; }
        public string SetHumi05 { get => _SetHumi05; set => _SetHumi05 = value; }

        public string SetRunTime06 { get => _SetRunTime06; set => _SetRunTime06 = value; }
        public string SetTemp06 { get => _SetTemp06; set => _SetTemp06 = value; }
        public string SetHumi06 { get => _SetHumi06; set => _SetHumi06 = value; }

        public string SetRunTime07 { get => _SetRunTime07; set => _SetRunTime07 = value; }
        public string SetTemp07 { get => _SetTemp07; set => _SetTemp07 = value; }
        public string SetHumi07 { get => _SetHumi07; set => _SetHumi07 = value; }

        public string SetRunTime08 { get => _SetRunTime08; set => _SetRunTime08 = value; }
        public string SetTemp08 { get => _SetTemp08; set => _SetTemp08 = value; }
        public string SetHumi08 { get => _SetHumi08; set => _SetHumi08 = value; }

        public string SetRunTime09 { get => _SetRunTime09; set => _SetRunTime09 = value; }
        public string SetTemp09 { get => _SetTemp09; set => _SetTemp09 = value; }
        public string SetHumi09 { get => _SetHumi09; set => _SetHumi09 = value; }

        public string SetRunTime10 { get => _SetRunTime10; set => _SetRunTime10 = value; }
        public string SetTemp10 { get => _SetTemp10; set => _SetTemp10 = value; }
        public string SetHumi10 { get => _SetHumi10; set => _SetHumi10 = value; }

        /// <summary>
        /// Flag properties share the same silent setter pattern as the text properties above.
        /// </summary>
        public bool Step1Use { get => _Step1Use; set => _Step1Use = value; }
        public bool Step2Use { get => _Step2Use; set => _Step2Use = value; }
        public bool Step3Use { get => _Step3Use; set => _Step3Use = value; }
        public bool Step4Use { get => _Step4Use; set => _Step4Use = value; }
        public bool Step5Use { get => _Step5Use; set => _Step5Use = value; }
        public bool Step6Use { get => _Step6Use; set => _Step6Use = value; }
        public bool Step7Use { get => _Step7Use; set => _Step7Use = value; }
        public bool Step8Use { get => _Step8Use; set => _Step8Use = value; }
        public bool Step9Use { get => _Step9Use; set => _Step9Use = value; }
        public bool Step10Use { get => _Step10Use; set => _Step10Use = value; }

        /// <summary>
        /// Resets the whole model to a blank state and then notifies once, so a view shows cleared
        /// values without the caller needing a separate UIUpdate.
        /// </summary>
        public void init()
        {
            // Strings become string.Empty, not null, so after init every text property can be read
            // without a null check.
            UseSchedule = string.Empty;
            ShowHumi = false;
            SetStep = string.Empty;
            SetFinish = string.Empty;

            // All thirty step values are cleared in the same order they are declared, step 1
            // through step 10.
            SetRunTime01 = string.Empty;
            SetTemp01 = string.Empty;
            SetHumi01 = string.Empty;

            SetRunTime02 = string.Empty;
            SetTemp02 = string.Empty;
            SetHumi02 = string.Empty;

            SetRunTime03 = string.Empty;
            SetTemp03 = string.Empty;
            SetHumi03 = string.Empty;

            SetRunTime04 = string.Empty;
            SetTemp04 = string.Empty;
            SetHumi04 = string.Empty;

            SetRunTime05 = string.Empty;
            SetTemp05 = string.Empty;
            SetHumi05 = string.Empty;

            SetRunTime06 = string.Empty;
            SetTemp06 = string.Empty;
            SetHumi06 = string.Empty;

            SetRunTime07 = string.Empty;
            SetTemp07 = string.Empty;
            SetHumi07 = string.Empty;

            SetRunTime08 = string.Empty;
            SetTemp08 = string.Empty;
            SetHumi08 = string.Empty;

            SetRunTime09 = string.Empty;
            SetTemp09 = string.Empty;
            SetHumi09 = string.Empty;

            SetRunTime10 = string.Empty;
            SetTemp10 = string.Empty;
            SetHumi10 = string.Empty;

            // Every step flag is switched off, so a freshly reset schedule reports no step in use.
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

            // Notification comes last, after every field is reset; raising it earlier would let a
            // bound view read a mix of old and cleared values.
            NotifyPropertyChanged("");
        }

        /// <summary>
        /// Call after setting any batch of properties, since the setters alone never raise a change
        /// event.
        /// </summary>
        public void UIUpdate()
        {
            // A single NotifyPropertyChanged call with an empty name is used instead of one call
            // per property.
            NotifyPropertyChanged("");
        }
    }
}
