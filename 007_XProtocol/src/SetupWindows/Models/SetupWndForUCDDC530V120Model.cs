/*
 * Holds the values of a ten-step setup form as plain fields behind public properties, for a view
 * to bind to. Each step has a run time, a temperature and a humidity, all kept as strings. The
 * setters only store the value and raise no notification. Listeners learn of changes only through
 * the single empty-name notification sent by init, which first clears every field, and by
 * UIUpdate, which sends it alone. A caller that fills in values should write them all and then
 * call UIUpdate once.
 */
using XControls;

namespace XProtocol.SetupWindows.Models
{
    /// <summary>
    /// The base class supplies NotifyPropertyChanged; this class calls it only from init and
    /// UIUpdate, never per property.
    /// </summary>
    public class SetupWndForUCDDC530V120Model : BaseNotifyPropertyChanged
    {
        /// <summary>
        /// Stored as given, with no parsing or check, so any text, empty or null, is accepted.
        /// </summary>
        public string UseSchedule
        {
            get
            {
                return this.useSchedule;
            }
            set
            {
                this.useSchedule = value;
            }
        }

        /// <summary>
        /// The only non-string value here; it is false both by default and after init.
        /// </summary>
        public bool ShowHumi
        {
            get
            {
                return this.showHumi;
            }
            set
            {
                this.showHumi = value;
            }
        }

        /// <summary>
        /// Kept as raw text like the step values, so any conversion to a number happens outside
        /// this class.
        /// </summary>
        public string SetStep
        {
            get
            {
                return this.setStep;
            }
            set
            {
                this.setStep = value;
            }
        }

        /// <summary>
        /// Same plain store as SetStep; setting it sends no notification.
        /// </summary>
        public string SetFinish
        {
            get
            {
                return this.setFinish;
            }
            set
            {
                this.setFinish = value;
            }
        }

        /// <summary>
        /// First of ten run time, temperature and humidity triples that repeat unchanged through
        /// step 10. Because the setter sends nothing, writing SetRunTime01 = "30" leaves a bound
        /// view showing the old value until UIUpdate is called.
        /// </summary>
        public string SetRunTime01
        {
            get
            {
                return this.setRunTime01;
            }
            set
            {
                this.setRunTime01 = value;
            }
        }

        public string SetTemp01
        {
            get
            {
                return this.setTemp01;
            }
            set
            {
                this.setTemp01 = value;
            }
        }

        /// <summary>
        /// Humidity values are stored whatever ShowHumi holds; nothing here links the two.
        /// </summary>
        public string SetHumi01
        {
            get
            {
                return this.setHumi01;
            }
            set
            {
                this.setHumi01 = value;
            }
        }

        public string SetRunTime02
        {
            get
            {
                return this.setRunTime02;
            }
            set
            {
                this.setRunTime02 = value;
            }
        }

        public string SetTemp02
        {
            get
            {
                return this.setTemp02;
            }
            set
            {
                this.setTemp02 = value;
            }
        }

        public string SetHumi02
        {
            get
            {
                return this.setHumi02;
            }
            set
            {
                this.setHumi02 = value;
            }
        }

        public string SetRunTime03
        {
            get
            {
                return this.setRunTime03;
            }
            set
            {
                this.setRunTime03 = value;
            }
        }

        public string SetTemp03
        {
            get
            {
                return this.setTemp03;
            }
            set
            {
                this.setTemp03 = value;
            }
        }

        public string SetHumi03
        {
            get
            {
                return this.setHumi03;
            }
            set
            {
                this.setHumi03 = value;
            }
        }

        public string SetRunTime04
        {
            get
            {
                return this.setRunTime04;
            }
            set
            {
                this.setRunTime04 = value;
            }
        }

        public string SetTemp04
        {
            get
            {
                return this.setTemp04;
            }
            set
            {
                this.setTemp04 = value;
            }
        }

        public string SetHumi04
        {
            get
            {
                return this.setHumi04;
            }
            set
            {
                this.setHumi04 = value;
            }
        }

        public string SetRunTime05
        {
            get
            {
                return this.setRunTime05;
            }
            set
            {
                this.setRunTime05 = value;
            }
        }

        public string SetTemp05
        {
            get
            {
                return this.setTemp05;
            }
            set
            {
                this.setTemp05 = value;
            }
        }

        public string SetHumi05
        {
            get
            {
                return this.setHumi05;
            }
            set
            {
                this.setHumi05 = value;
            }
        }

        public string SetRunTime06
        {
            get
            {
                return this.setRunTime06;
            }
            set
            {
                this.setRunTime06 = value;
            }
        }

        public string SetTemp06
        {
            get
            {
                return this.setTemp06;
            }
            set
            {
                this.setTemp06 = value;
            }
        }

        public string SetHumi06
        {
            get
            {
                return this.setHumi06;
            }
            set
            {
                this.setHumi06 = value;
            }
        }

        public string SetRunTime07
        {
            get
            {
                return this.setRunTime07;
            }
            set
            {
                this.setRunTime07 = value;
            }
        }

        public string SetTemp07
        {
            get
            {
                return this.setTemp07;
            }
            set
            {
                this.setTemp07 = value;
            }
        }

        public string SetHumi07
        {
            get
            {
                return this.setHumi07;
            }
            set
            {
                this.setHumi07 = value;
            }
        }

        public string SetRunTime08
        {
            get
            {
                return this.setRunTime08;
            }
            set
            {
                this.setRunTime08 = value;
            }
        }

        public string SetTemp08
        {
            get
            {
                return this.setTemp08;
            }
            set
            {
                this.setTemp08 = value;
            }
        }

        public string SetHumi08
        {
            get
            {
                return this.setHumi08;
            }
            set
            {
                this.setHumi08 = value;
            }
        }

        public string SetRunTime09
        {
            get
            {
                return this.setRunTime09;
            }
            set
            {
                this.setRunTime09 = value;
            }
        }

        public string SetTemp09
        {
            get
            {
                return this.setTemp09;
            }
            set
            {
                this.setTemp09 = value;
            }
        }

        public string SetHumi09
        {
            get
            {
                return this.setHumi09;
            }
            set
            {
                this.setHumi09 = value;
            }
        }

        /// <summary>
        /// Last step; no index or collection ties the ten steps together, so each property is
        /// reached only by its own name.
        /// </summary>
        public string SetRunTime10
        {
            get
            {
                return this.setRunTime10;
            }
            set
            {
                this.setRunTime10 = value;
            }
        }

        public string SetTemp10
        {
            get
            {
                return this.setTemp10;
            }
            set
            {
                this.setTemp10 = value;
            }
        }

        /// <summary>
        /// Final humidity property; init clears it along with the rest.
        /// </summary>
        public string SetHumi10
        {
            get
            {
                return this.setHumi10;
            }
            set
            {
                this.setHumi10 = value;
            }
        }

        /// <summary>
        /// Resets the form to a blank state: every string becomes empty rather than null, ShowHumi
        /// becomes false, and then one empty-name notification is raised. After init, a reader
        /// never sees null in any string property, though a later setter can still store null.
        /// </summary>
        public void init()
        {
            // All assignments go through the properties, which only store, so none of them
            // notifies on its own.
            this.UseSchedule = string.Empty;
            // Cleared here as well, so after init the humidity flag is off whatever it was before.
            this.ShowHumi = false;
            this.SetStep = string.Empty;
            this.SetFinish = string.Empty;
            this.SetRunTime01 = string.Empty;
            this.SetTemp01 = string.Empty;
            this.SetHumi01 = string.Empty;
            this.SetRunTime02 = string.Empty;
            this.SetTemp02 = string.Empty;
            this.SetHumi02 = string.Empty;
            this.SetRunTime03 = string.Empty;
            this.SetTemp03 = string.Empty;
            this.SetHumi03 = string.Empty;
            this.SetRunTime04 = string.Empty;
            this.SetTemp04 = string.Empty;
            this.SetHumi04 = string.Empty;
            this.SetRunTime05 = string.Empty;
            this.SetTemp05 = string.Empty;
            this.SetHumi05 = string.Empty;
            this.SetRunTime06 = string.Empty;
            this.SetTemp06 = string.Empty;
            this.SetHumi06 = string.Empty;
            this.SetRunTime07 = string.Empty;
            this.SetTemp07 = string.Empty;
            this.SetHumi07 = string.Empty;
            this.SetRunTime08 = string.Empty;
            this.SetTemp08 = string.Empty;
            this.SetHumi08 = string.Empty;
            this.SetRunTime09 = string.Empty;
            this.SetTemp09 = string.Empty;
            this.SetHumi09 = string.Empty;
            this.SetRunTime10 = string.Empty;
            this.SetTemp10 = string.Empty;
            this.SetHumi10 = string.Empty;
            // Raised only after all thirty-four values are cleared, so listeners refresh once and
            // never see a half-reset form. It passes an empty property name, not one notification
            // per property.
            this.NotifyPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Sends the same empty-name notification as the end of init but changes no value. It is
        /// the way to publish values written through the setters, for example after all ten steps
        /// have been filled in.
        /// </summary>
        public void UIUpdate()
        {
            // One call covers every property, since none of the setters notifies.
            this.NotifyPropertyChanged(string.Empty);
        }

        /// <summary>
        /// Every string field starts as null until init or a setter assigns it.
        /// </summary>
        private string useSchedule;

        /// <summary>
        /// Defaults to false before init, the same value init assigns.
        /// </summary>
        private bool showHumi;

        /// <summary>
        /// Written only through SetStep and cleared to empty by init.
        /// </summary>
        private string setStep;

        /// <summary>
        /// Written only through SetFinish and cleared to empty by init.
        /// </summary>
        private string setFinish;

        /// <summary>
        /// Step fields follow the same order as their properties, run time then temperature then
        /// humidity, for steps 01 to 10.
        /// </summary>
        private string setRunTime01;

        private string setTemp01;

        private string setHumi01;

        private string setRunTime02;

        private string setTemp02;

        private string setHumi02;

        private string setRunTime03;

        private string setTemp03;

        private string setHumi03;

        private string setRunTime04;

        private string setTemp04;

        private string setHumi04;

        private string setRunTime05;

        private string setTemp05;

        private string setHumi05;

        private string setRunTime06;

        private string setTemp06;

        private string setHumi06;

        private string setRunTime07;

        private string setTemp07;

        private string setHumi07;

        private string setRunTime08;

        private string setTemp08;

        private string setHumi08;

        private string setRunTime09;

        private string setTemp09;

        private string setHumi09;

        /// <summary>
        /// Last step's fields; like all the others, they are null until init runs or a value is
        /// set.
        /// </summary>
        private string setRunTime10;

        private string setTemp10;

        /// <summary>
        /// Last field of the class; init clears it to empty as its final assignment, just before
        /// the notification.
        /// </summary>
        private string setHumi10;

    }
}
