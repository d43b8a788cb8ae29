/*
 * Drives a WPF status panel that shows air-handling readings as bound text, damper positions as
 * rotation angles and percent labels, and equipment activity as looping Storyboard animations.
 * Callers push string readouts and integer damper values into public properties, and the control
 * raises PropertyChanged so XAML bindings, resolved against the control itself, refresh. Each
 * damper setter converts its value to an angle, formats a percent label and switches the matching
 * airflow animation on or off. Fans and coils are animated only when callers invoke the public Run
 * methods, and each method touches its storyboards only when the requested state differs from the
 * one it recorded last. Clear resets every readout and stops every animation, and it runs at the
 * end of construction.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace XProtocol.DetailView.Controls
{
    /// <summary>
    /// MushroomDryerV151.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MushroomDryerV151 : UserControl, INotifyPropertyChanged
    {
        #region Event
        /// <summary>
        /// Raised for every bindable property here; since the constructor makes the control its own
        /// DataContext, XAML bindings on this control are the usual listeners.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // Copying the delegate into a local first means an unsubscribe on another thread
            // between the null check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion Event


        #region Property
        /// <summary>
        /// Percent labels have a private auto-setter that raises nothing, so the damper setters and
        /// Clear raise the change notification by hand after writing them. Only OA, EA and the
        /// three BP dampers have a label; SA and RA have none.
        /// </summary>
        public string OADamperPercent
        {
            get;
            private set;
        }
        public string EADamperPercent
        {
            get;
            private set;
        }
        public string BPDamperPercent
        {
            get;
            private set;
        }
        public string BP1DamperPercent
        {
            get;
            private set;
        }

        public string BP2DamperPercent
        {
            get;
            private set;
        }

        /// <summary>
        /// Rotation angles in the range -75 to 0, always produced by GetCalDamperAngle from the
        /// matching damper value and notified by hand for the same reason as the percent labels.
        /// </summary>
        public int SADamperAngle
        {
            get;
            private set;
        }
        public int RADamperAngle
        {
            get;
            private set;
        }
        public int OADamperAngle
        {
            get;
            private set;
        }
        public int EADamperAngle
        {
            get;
            private set;
        }
        public int BPDamperAngle
        {
            get;
            private set;
        }

        public int BP1DamperAngle
        {
            get;
            private set;
        }

        public int BP2DamperAngle
        {
            get;
            private set;
        }
        /// <summary>
        /// Acts only when the value changes, so re-sending the same reading neither re-raises
        /// notifications nor touches the animation. Any value above 0 starts the supply airflow
        /// animation, and 0 or below stops it.
        /// </summary>
        public int SADamper
        {
            get
            {
                return _saDamper;
            }
            set
            {
                if (_saDamper != value)
                {
                    _saDamper = value;
                    SADamperAngle = GetCalDamperAngle(_saDamper);
                    OnPropertyChanged("SADamperAngle");

                    // Passes the raw value rather than the clamped angle, so 120 counts as open
                    // and -1 counts as closed.
                    RunSAFlow(value > 0);
                }
            }
        }
        public int RADamper
        {
            get
            {
                return _raDamper;
            }
            set
            {
                if (_raDamper != value)
                {
                    _raDamper = value;
                    RADamperAngle = GetCalDamperAngle(_raDamper);
                    OnPropertyChanged("RADamperAngle");

                    RunRAFlow(value > 0);
                }
            }
        }
        public int OADamper
        {
            get
            {
                return _oaDamper;
            }
            set
            {
                if (_oaDamper != value)
                {
                    _oaDamper = value;
                    // The angle is clamped, but the percent text on the next step uses the
                    // unclamped value, so 120 shows an angle of 0 beside the label "120%".
                    OADamperAngle = GetCalDamperAngle(_oaDamper);
                    OnPropertyChanged("OADamperAngle");

                    OADamperPercent = string.Format("{0}%", value);
                    OnPropertyChanged("OADamperPercent");

                    RunOAFlow(value > 0);
                }
            }
        }
        public int EADamper
        {
            get
            {
                return _eaDamper;
            }
            set
            {
                if (_eaDamper != value)
                {
                    _eaDamper = value;
                    EADamperAngle = GetCalDamperAngle(_eaDamper);
                    OnPropertyChanged("EADamperAngle");

                    EADamperPercent = string.Format("{0}%", value);
                    OnPropertyChanged("EADamperPercent");

                    RunEAFlow(value > 0);
                }
            }
        }

        public int BPDamper
        {
            get
            {
                return _bpDamper;
            }
            set
            {
                if (_bpDamper != value)
                {
                    _bpDamper = value;
                    BPDamperAngle = GetCalDamperAngle(_bpDamper);
                    OnPropertyChanged("BPDamperAngle");

                    BPDamperPercent = string.Format("{0}%", value);
                    OnPropertyChanged("BPDamperPercent");

                    RunBPDamperFlow(value > 0);
                }
            }
        }

        public int BP1Damper
        {
            get
            {
                return _bp1Damper;
            }
            set
            {
                if (_bp1Damper != value)
                {
                    _bp1Damper = value;
                    BP1DamperAngle = GetCalDamperAngle(_bp1Damper);
                    OnPropertyChanged("BP1DamperAngle");

                    BP1DamperPercent = string.Format("{0}%", value);
                    OnPropertyChanged("BP1DamperPercent");

                    RunBP1DamperFlow(value > 0);
                }
            }
        }

        public int BP2Damper
        {
            get
            {
                return _bp2Damper;
            }
            set
            {
                if (_bp2Damper != value)
                {
                    _bp2Damper = value;
                    BP2DamperAngle = GetCalDamperAngle(_bp2Damper);
                    OnPropertyChanged("BP2DamperAngle");

                    BP2DamperPercent = string.Format("{0}%", value);
                    OnPropertyChanged("BP2DamperPercent");

                    RunBP2DamperFlow(value > 0);
                }
            }
        }


        /// <summary>
        /// Backing fields for the text readouts; the string properties below expose them and raise
        /// their notifications.
        /// </summary>
        private string _controlTemper;
        private string _controlHumi;
        private string _dischargeTemper;
        private string _dischargeHumi;
        private string _oaTemper;
        private string _oaHumi;
        private string _hp;
        private string _lp;
        private string _compRun;
        private string _condenseTemper;
        private string _heatingStep;
        private string _ecFan;




        /// <summary>
        /// Damper values start at 0, so the -1 that Clear writes during construction counts as a
        /// change and runs each setter once, giving every damper its closed angle of -75.
        /// </summary>
        private int _saDamper;
        private int _raDamper;
        private int _oaDamper;
        private int _eaDamper;
        private int _bpDamper;
        private int _bp1Damper;
        private int _bp2Damper;


        #endregion Property

        #region Field


        /// <summary>
        /// Last state requested for each fan and coil animation; the Run methods compare against
        /// these to skip calls that would not change anything.
        /// </summary>
        private bool bRunSAFan = false;
        private bool bRunRAFan = false;
        private bool bRunECFan = false;
        private bool bRunCooling = false;
        private bool bRunHeatingStep1 = false;
        private bool bRunHeatingStep2 = false;
        private bool bRunHeatingStep3 = false;
        private bool bRunHeatingStep4 = false;


        /// <summary>
        /// Last state requested for each airflow animation, set both by the damper setters and by
        /// direct calls to the public Run flow methods.
        /// </summary>
        private bool bRunRAFlow = false;
        private bool bRunOAFlow = false;
        private bool bRunBPDamperFlow = false;
        private bool bRunEAFlow = false;
        private bool bRunBP1DamperFlow = false;
        private bool bRunBP2DamperFlow = false;
        private bool bRunSAFlow = false;

        /// <summary>
        /// Animation handles taken from the control's XAML resources in the constructor; none of
        /// them is replaced afterwards.
        /// </summary>
        private Storyboard sbRunRAFan;
        private Storyboard sbRunSAFan;
        private Storyboard sbRunECFan;
        private Storyboard sbRunCoolingCoil;
        private Storyboard sbRunHeatingCoil1;
        private Storyboard sbRunHeatingCoil2;
        private Storyboard sbRunHeatingCoil3;
        private Storyboard sbRunHeatingCoil4;

        private Storyboard sbRunSAFlow;
        private Storyboard sbRunRAFlow;

        private Storyboard sbRunSAFanFlow;
        private Storyboard sbRunRAFanFlow;
        private Storyboard sbRunOAFlow;
        private Storyboard sbRunRAFanFlow2;
        private Storyboard sbRunRAFanFlow3;
        private Storyboard sbRunBPFlow;
        private Storyboard sbRunRAFanFlow4;
        private Storyboard sbRunEAFlow;
        private Storyboard sbRunECFanFlow;

        private Storyboard sbRunBP1Flow;
        private Storyboard sbRunRAFanFlow5;
        private Storyboard sbRunBP2Flow;
        private Storyboard sbRunRAFanFlow6;
        #endregion Field



        #region Method
        /// <summary>
        /// Unlike the damper setters, these string properties raise PropertyChanged on every
        /// assignment, even when the value is the same as before.
        /// </summary>
        public string ControlTemper
        {
            get
            {
                return _controlTemper;
            }
            set
            {
                _controlTemper = value;
                OnPropertyChanged("ControlTemper");
            }
        }

        public string ControlHumi
        {
            get
            {
                return _controlHumi;
            }
            set
            {
                _controlHumi = value;
                OnPropertyChanged("ControlHumi");
            }
        }


        public string DischargeTemper
        {
            get
            {
                return _dischargeTemper;
            }
            set
            {
                _dischargeTemper = value;
                OnPropertyChanged("DischargeTemper");
            }
        }

        public string DischargeHumi
        {
            get
            {
                return _dischargeHumi;
            }
            set
            {
                _dischargeHumi = value;
                OnPropertyChanged("DischargeHumi");
            }
        }

        public string OATemper
        {
            get
            {
                return _oaTemper;
            }
            set
            {
                _oaTemper = value;
                OnPropertyChanged("OATemper");
            }
        }

        public string OAHumi
        {
            get
            {
                return _oaHumi;
            }
            set
            {
                _oaHumi = value;
                OnPropertyChanged("OAHumi");
            }
        }


        public string LP
        {
            get
            {
                return _lp;
            }
            set
            {
                _lp = value;
                OnPropertyChanged("LP");
            }
        }

        public string HP
        {
            get
            {
                return _hp;
            }
            set
            {
                _hp = value;
                OnPropertyChanged("HP");
            }
        }


        public string CompRun
        {
            get
            {
                return _compRun;
            }
            set
            {
                _compRun = value;
                OnPropertyChanged("CompRun");
            }
        }

        public string CondenseTemper
        {
            get
            {
                return _condenseTemper;
            }
            set
            {
                _condenseTemper = value;
                OnPropertyChanged("CondenseTemper");
            }
        }

        public string HeatingStep
        {
            get
            {
                return _heatingStep;
            }
            set
            {
                _heatingStep = value;
                OnPropertyChanged("HeatingStep");
            }
        }

        public string ECFan
        {
            get
            {
                return _ecFan;
            }
            set
            {
                _ecFan = value;
                OnPropertyChanged("ECFan");
            }
        }





        /// <summary>
        /// Clamps the value to 0..100 and maps it linearly onto -75..0 degrees. Examples: 100 gives
        /// 0, 0 gives -75, 60 gives 45 - 75 = -30, and 50 gives 37.5 - 75 = -37.5, which the int
        /// cast truncates toward zero to -37.
        /// </summary>
        int GetCalDamperAngle(int value)
        {
            // Values outside the range are clamped before mapping, so 150 gives the same angle as
            // 100, and the -1 that Clear writes gives the same angle as 0.
            if (value > 100)
                value = 100;

            if (value < 0)
                value = 0;

            // 100% = 0, 0% = -75
            value = (int)(value * 0.75 - 75);

            return value;
        }

        /// <summary>
        /// Resolves every storyboard before calling Clear, because Clear and the damper setters it
        /// triggers may need those storyboards.
        /// </summary>
        public MushroomDryerV151()
        {
            InitializeComponent();
            // Makes the control its own binding source, so XAML binding paths name these
            // properties directly.
            this.DataContext = this;

            // Resource lookups must come after InitializeComponent, because the resources defined
            // in the XAML exist only once it has run.
            sbRunRAFan = (Storyboard)this.Resources["sbRunRAFan"];
            sbRunSAFan = (Storyboard)this.Resources["sbRunSAFan"];
            sbRunECFan = (Storyboard)this.Resources["sbRunECFan"];
            sbRunCoolingCoil = (Storyboard)this.Resources["sbRunCoolingCoil"];
            sbRunHeatingCoil1 = (Storyboard)this.Resources["sbRunHeatingCoil1"];
            sbRunHeatingCoil2 = (Storyboard)this.Resources["sbRunHeatingCoil2"];
            sbRunHeatingCoil3 = (Storyboard)this.Resources["sbRunHeatingCoil3"];
            sbRunHeatingCoil4 = (Storyboard)this.Resources["sbRunHeatingCoil4"];

            sbRunSAFlow = (Storyboard)this.Resources["sbRunSAFlow"];
            sbRunRAFlow = (Storyboard)this.Resources["sbRunRAFlow"];

            sbRunSAFanFlow = (Storyboard)this.Resources["sbRunSAFanFlow"];
            sbRunRAFanFlow = (Storyboard)this.Resources["sbRunRAFanFlow"];
            sbRunOAFlow = (Storyboard)this.Resources["sbRunOAFlow"];
            sbRunRAFanFlow2 = (Storyboard)this.Resources["sbRunRAFanFlow2"];
            sbRunRAFanFlow3 = (Storyboard)this.Resources["sbRunRAFanFlow3"];
            sbRunBPFlow = (Storyboard)this.Resources["sbRunBPFlow"];
            sbRunRAFanFlow4 = (Storyboard)this.Resources["sbRunRAFanFlow4"];
            sbRunEAFlow = (Storyboard)this.Resources["sbRunEAFlow"];
            sbRunECFanFlow = (Storyboard)this.Resources["sbRunECFanFlow"];

            sbRunBP1Flow = (Storyboard)this.Resources["sbRunBP1Flow"];
            sbRunRAFanFlow5 = (Storyboard)this.Resources["sbRunRAFanFlow5"];
            sbRunBP2Flow = (Storyboard)this.Resources["sbRunBP2Flow"];
            sbRunRAFanFlow6 = (Storyboard)this.Resources["sbRunRAFanFlow6"];

            // Puts the display into its blank, idle state and leaves every animation flag false.
            Clear();
        }


        /// <summary>
        /// A single return-fan state drives seven storyboards: the fan itself and six airflow
        /// paths. All seven start or stop together.
        /// </summary>
        public void RunRAFan(bool b)
        {
            if (bRunRAFan != b)
            {
                bRunRAFan = b;
                UpdateStoryBoard(sbRunRAFan, b);
                UpdateStoryBoard(sbRunRAFanFlow, b);
                UpdateStoryBoard(sbRunRAFanFlow2, b);
                UpdateStoryBoard(sbRunRAFanFlow3, b);
                UpdateStoryBoard(sbRunRAFanFlow4, b);
                UpdateStoryBoard(sbRunRAFanFlow5, b);
                UpdateStoryBoard(sbRunRAFanFlow6, b);
            }
        }

        /// <summary>
        /// The supply fan drives its own spin and one airflow storyboard. This is separate from
        /// RunSAFlow, which follows the SA damper value.
        /// </summary>
        public void RunSAFan(bool b)
        {
            if (bRunSAFan != b)
            {
                bRunSAFan = b;
                UpdateStoryBoard(sbRunSAFan, b);
                UpdateStoryBoard(sbRunSAFanFlow, b);
            }
        }
        /// <summary>
        /// Drives the EC fan spin and its airflow storyboard together. The ECFan text property is
        /// independent and is not changed here.
        /// </summary>
        public void RunECFan(bool b)
        {
            if (bRunECFan != b)
            {
                bRunECFan = b;
                UpdateStoryBoard(sbRunECFan, b);
                UpdateStoryBoard(sbRunECFanFlow, b);
            }
        }

        /// <summary>
        /// Called by the OA damper setter with value &gt; 0 and also public, so a direct call can
        /// override the state the damper implied until the next damper change.
        /// </summary>
        public void RunOAFlow(bool b)
        {
            if (bRunOAFlow != b)
            {
                bRunOAFlow = b;
                UpdateStoryBoard(sbRunOAFlow, b);
            }
        }

        public void RunEAFlow(bool b)
        {
            if (bRunEAFlow != b)
            {
                bRunEAFlow = b;
                UpdateStoryBoard(sbRunEAFlow, b);
            }
        }

        public void RunRAFlow(bool b)
        {
            if (bRunRAFlow != b)
            {
                bRunRAFlow = b;
                UpdateStoryBoard(sbRunRAFlow, b);
            }
        }

        public void RunSAFlow(bool b)
        {
            if (bRunSAFlow != b)
            {
                bRunSAFlow = b;
                UpdateStoryBoard(sbRunSAFlow, b);
            }
        }

        /// <summary>
        /// The three BP flow methods follow the same pattern, each tied to one BP damper setter and
        /// one storyboard.
        /// </summary>
        public void RunBPDamperFlow(bool b)
        {
            if (bRunBPDamperFlow != b)
            {
                bRunBPDamperFlow = b;
                UpdateStoryBoard(sbRunBPFlow, b);
            }
        }

        public void RunBP1DamperFlow(bool b)
        {
            if (bRunBP1DamperFlow != b)
            {
                bRunBP1DamperFlow = b;
                UpdateStoryBoard(sbRunBP1Flow, b);
            }
        }
        public void RunBP2DamperFlow(bool b)
        {
            if (bRunBP2DamperFlow != b)
            {
                bRunBP2DamperFlow = b;
                UpdateStoryBoard(sbRunBP2Flow, b);
            }
        }

        /// <summary>
        /// The cooling and heating coil animations have no link to any property; only explicit
        /// calls to these methods change them.
        /// </summary>
        public void RunCoolingCoil(bool b)
        {
            if (bRunCooling != b)
            {
                bRunCooling = b;
                UpdateStoryBoard(sbRunCoolingCoil, b);
            }
        }

        /// <summary>
        /// Each heating step has its own flag and storyboard, so any combination of steps can be
        /// animated at once. The HeatingStep text does not drive them.
        /// </summary>
        public void RunHeatingCoil1(bool b)
        {
            if (bRunHeatingStep1 != b)
            {
                bRunHeatingStep1 = b;
                UpdateStoryBoard(sbRunHeatingCoil1, b);
            }
        }
        public void RunHeatingCoil2(bool b)
        {
            if (bRunHeatingStep2 != b)
            {
                bRunHeatingStep2 = b;
                UpdateStoryBoard(sbRunHeatingCoil2, b);
            }
        }
        public void RunHeatingCoil3(bool b)
        {
            if (bRunHeatingStep3 != b)
            {
                bRunHeatingStep3 = b;
                UpdateStoryBoard(sbRunHeatingCoil3, b);
            }
        }
        public void RunHeatingCoil4(bool b)
        {
            if (bRunHeatingStep4 != b)
            {
                bRunHeatingStep4 = b;
                UpdateStoryBoard(sbRunHeatingCoil4, b);
            }
        }


        /// <summary>
        /// Lets the Run methods be called from any thread: the storyboard is started or stopped
        /// directly on its owning thread, and from any other thread the call is queued to its
        /// Dispatcher.
        /// </summary>
        void UpdateStoryBoard(Storyboard sb, bool b)
        {
            // BeginInvoke does not wait, so when called off the owning thread the animation
            // changes after this method returns, while the bool flag has already been updated.
            if (sb.CheckAccess())
                UpdateSotryBoardCall(sb, b);
            else
                sb.Dispatcher.BeginInvoke(new Action<Storyboard, bool>(UpdateSotryBoardCall), sb, b);
        }
        /// <summary>
        /// Begin starts the storyboard and Stop halts it. The Run methods filter repeated calls so
        /// that Begin is not called again on a running storyboard.
        /// </summary>
        void UpdateSotryBoardCall(Storyboard sb, bool b)
        {
            if (b) sb.Begin();
            else sb.Stop();
        }

        /// <summary>
        /// Clears the text readouts to empty strings or "-", sets every damper to -1 and stops
        /// every animation. ControlTemper through ECFan go through their setters and notify on
        /// their own; the dampers' percent labels are fixed up afterwards.
        /// </summary>
        public void Clear()
        {
            ControlTemper = "";
            ControlHumi = "";

            DischargeTemper = "";
            DischargeHumi = "";

            OATemper = "";
            OAHumi = "";

            LP = "";
            HP = "";

            ECFan = "";

            // -1 falls below the open threshold, so each setter stops its airflow animation and
            // the angle clamps to -75. For OA, EA and the BP dampers the setter also writes "-1%",
            // which is replaced below.
            OADamper = -1;
            RADamper = -1;
            SADamper = -1;
            EADamper = -1;
            BPDamper = -1;
            BP1Damper = -1;
            BP2Damper = -1;

            // Overwrites the "-1%" labels the damper setters just produced with a dash, so the
            // blank state shows no number.
            OADamperPercent = "-";
            EADamperPercent = "-";
            BPDamperPercent = "-";
            BP1DamperPercent = "-";
            BP2DamperPercent = "-";
            CompRun = "-";
            HeatingStep = "-";
            CondenseTemper = "-";

            // The private setters raise nothing, so these notifications are needed to push the
            // dash labels to the bindings.
            OnPropertyChanged("OADamperPercent");
            OnPropertyChanged("EADamperPercent");
            OnPropertyChanged("BPDamperPercent");
            OnPropertyChanged("BP1DamperPercent");
            OnPropertyChanged("BP2DamperPercent");

            // Stops the fans and coils, which no damper setter covers. The flow calls here do
            // nothing when the damper setters above have already stopped them.
            RunRAFan(false);
            RunSAFan(false);
            RunECFan(false);
            RunOAFlow(false);
            RunEAFlow(false);
            RunRAFlow(false);
            RunSAFlow(false);
            RunBPDamperFlow(false);
            RunBP1DamperFlow(false);
            RunBP2DamperFlow(false);
            RunCoolingCoil(false);
            RunHeatingCoil1(false);
            RunHeatingCoil2(false);
            RunHeatingCoil3(false);
            RunHeatingCoil4(false);
        }


        #endregion Method
    }
}
