/*
 * Drives a WPF air-conditioner animation by binding its XAML to properties on the control itself.
 * Callers choose what is shown in two ways. SetStep picks one combined cooling/heating scene.
 * SetCoolingStepONOFF and SetHeatingStepONOFF switch the individual step indicators. Run and
 * ControlByString turn the equipment animations on or off. Every setter stores its value in a
 * private field and raises PropertyChanged, so any bound element updates right away. SetStep
 * clears every visibility flag first, so step indicators must be switched on after it, not before.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Facilities
{
    /// <summary>
    /// AirConditioner_Pump.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AirConditioner_Pump : BaseAnimation, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property so bindings on that name read the new
        /// value again.
        /// </summary>
        protected void OnPropertyChanged(string info)
        {
            // The handler is copied to a local first so that a subscriber leaving between the null
            // check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(info));
        }

        /// <summary>
        /// Every visibility property below uses the same pattern: the setter stores the value and
        /// raises PropertyChanged on every assignment, even when the value has not changed.
        /// </summary>
        public System.Windows.Visibility IsShowHeatingProportion
        {
            get { return _isShowHeatingProportion; }
            set { _isShowHeatingProportion = value; OnPropertyChanged("IsShowHeatingProportion"); }
        }
        public System.Windows.Visibility IsShowHeatingStep1
        {
            get { return _isShowHeatingStep1; }
            set { _isShowHeatingStep1 = value; OnPropertyChanged("IsShowHeatingStep1"); }
        }
        public System.Windows.Visibility IsShowHeatingStep2
        {
            get { return _isShowHeatingStep2; }
            set { _isShowHeatingStep2 = value; OnPropertyChanged("IsShowHeatingStep2"); }
        }
        public System.Windows.Visibility IsShowHeatingStep3
        {
            get { return _isShowHeatingStep3; }
            set { _isShowHeatingStep3 = value; OnPropertyChanged("IsShowHeatingStep3"); }
        }
        public System.Windows.Visibility IsShowHeatingStep4
        {
            get { return _isShowHeatingStep4; }
            set { _isShowHeatingStep4 = value; OnPropertyChanged("IsShowHeatingStep4"); }
        }
        public System.Windows.Visibility IsShowHeatingStep5
        {
            get { return _isShowHeatingStep5; }
            set { _isShowHeatingStep5 = value; OnPropertyChanged("IsShowHeatingStep5"); }
        }
        public System.Windows.Visibility IsShowHeatingStep6
        {
            get { return _isShowHeatingStep6; }
            set { _isShowHeatingStep6 = value; OnPropertyChanged("IsShowHeatingStep6"); }
        }
        public System.Windows.Visibility IsShowCoolingStep1
        {
            get { return _isShowCoolingStep1; }
            set { _isShowCoolingStep1 = value; OnPropertyChanged("IsShowCoolingStep1"); }
        }
        public System.Windows.Visibility IsShowCoolingStep2
        {
            get { return _isShowCoolingStep2; }
            set { _isShowCoolingStep2 = value; OnPropertyChanged("IsShowCoolingStep2"); }
        }
        public System.Windows.Visibility IsShowCoolingStep3
        {
            get { return _isShowCoolingStep3; }
            set { _isShowCoolingStep3 = value; OnPropertyChanged("IsShowCoolingStep3"); }
        }

        /// <summary>
        /// The two output strings are bindable text with no formatting or validation here; null or
        /// empty values pass straight through to the view.
        /// </summary>
        public string CoolingOutput
        {
            get { return _coolingOutput; }
            set { _coolingOutput = value; OnPropertyChanged("CoolingOutput"); }
        }

        public string HeatingOutput
        {
            get { return _heatingOutput; }
            set { _heatingOutput = value; OnPropertyChanged("HeatingOutput"); }
        }

        public System.Windows.Visibility IsShowCooling1Proportion
        {
            get { return _isShowCooling1Proportion; }
            set { _isShowCooling1Proportion = value; OnPropertyChanged("IsShowCooling1Proportion"); }
        }
        public System.Windows.Visibility IsShowCooling2Proportion
        {
            get { return _isShowCooling2Proportion; }
            set { _isShowCooling2Proportion = value; OnPropertyChanged("IsShowCooling2Proportion"); }
        }
        public System.Windows.Visibility IsShowCooling3Proportion
        {
            get { return _isShowCooling3Proportion; }
            set { _isShowCooling3Proportion = value; OnPropertyChanged("IsShowCooling3Proportion"); }
        }
        public System.Windows.Visibility IsShowCoolingHeatingProportion
        {
            get { return _isShowCoolingHeatingProportion; }
            set { _isShowCoolingHeatingProportion = value; OnPropertyChanged("IsShowCoolingHeatingProportion"); }
        }
        public System.Windows.Visibility IsShowCooling3
        {
            get { return _isShowCooling3; }
            set { _isShowCooling3 = value; OnPropertyChanged("IsShowCooling3"); }
        }
        public System.Windows.Visibility IsShowCooling2Heating2
        {
            get { return _isShowCooling2Heating2; }
            set { _isShowCooling2Heating2 = value; OnPropertyChanged("IsShowCooling2Heating2"); }
        }
        public System.Windows.Visibility IsShowCooling1Heating4
        {
            get { return _isShowCooling1Heating4; }
            set { _isShowCooling1Heating4 = value; OnPropertyChanged("IsShowCooling1Heating4"); }
        }
        public System.Windows.Visibility IsShowHeating5
        {
            get { return _isShowHeating5; }
            set { _isShowHeating5 = value; OnPropertyChanged("IsShowHeating5"); }
        }
        public System.Windows.Visibility IsShowHeating6
        {
            get { return _isShowHeating6; }
            set { _isShowHeating6 = value; OnPropertyChanged("IsShowHeating6"); }
        }

        /// <summary>
        /// These flags hold the running state that the IsRun* properties expose to the view.
        /// </summary>
        private bool bRunHeater;
        private bool bRunPipe;
        private bool bRunUnitCooler;
        private bool bRunSolValve;
        private bool bRunCondensor;
        private bool bRunCompressor;
        private string _coolingOutput;
        private string _heatingOutput;

        #region View
        public bool IsRunHeater { get { return bRunHeater; } set { bRunHeater = value; OnPropertyChanged("IsRunHeater"); } }
        public bool IsRunPipe { get { return bRunPipe; } set { bRunPipe = value; OnPropertyChanged("IsRunPipe"); } }
        /// <summary>
        /// IsRunPump is stored in bRunUnitCooler, so reading or writing either name reaches the
        /// same flag.
        /// </summary>
        public bool IsRunPump { get { return bRunUnitCooler; } set { bRunUnitCooler = value; OnPropertyChanged("IsRunPump"); } }
        public bool IsRunSolValve { get { return bRunSolValve; } set { bRunSolValve = value; OnPropertyChanged("IsRunSolValve"); } }
        public bool IsRunCondensor { get { return bRunCondensor; } set { bRunCondensor = value; OnPropertyChanged("IsRunCondensor"); } }
        public bool IsRunCompressor { get { return bRunCompressor; } set { bRunCompressor = value; OnPropertyChanged("IsRunCompressor"); } }

        #endregion

        /// <summary>
        /// All visibility flags start Collapsed, so nothing is shown until SetStep or the step
        /// setters make a scene visible.
        /// </summary>
        private System.Windows.Visibility _isShowHeatingProportion = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCooling1Proportion = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCooling2Proportion = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCooling3Proportion = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCoolingHeatingProportion = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCooling3 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCooling2Heating2 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCooling1Heating4 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowHeating5 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowHeating6 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowHeatingStep1 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowHeatingStep2 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowHeatingStep3 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowHeatingStep4 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowHeatingStep5 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowHeatingStep6 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCoolingStep1 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCoolingStep2 = Visibility.Collapsed;
        private System.Windows.Visibility _isShowCoolingStep3 = Visibility.Collapsed;
        public AirConditioner_Pump()
        {
            InitializeComponent();

            // The control is its own DataContext, which is what lets the XAML bindings find the
            // properties above by name.
            this.DataContext = this;
            this.AniName = "냉난방기";
            // Registers five component keys with display labels. A duplicate key would make
            // Dictionary-style Add throw, so each key may appear once.
            this.VarDictionary.Add("Heater", "냉매 순환 파이프");
            this.VarDictionary.Add("Condensor", "냉각수 순환 파이프");
            this.VarDictionary.Add("Compressor", "용수 공급 파이프");
            this.VarDictionary.Add("UnitCooler", "압축기");
            this.VarDictionary.Add("SolenoidValve", "순환펌프");
        }

        #region ForViewModel

        /// <summary>
        /// Hides only the three cooling step indicators. The combined scenes set by SetStep are
        /// left as they are.
        /// </summary>
        public void CoolingStepAllOFF()
        {
            this.IsShowCoolingStep1 = Visibility.Collapsed;
            this.IsShowCoolingStep2 = Visibility.Collapsed;
            this.IsShowCoolingStep3 = Visibility.Collapsed;

        }

        /// <summary>
        /// Hides only the six heating step indicators, leaving the combined scenes untouched.
        /// </summary>
        public void HeatingStepAllOFF()
        {
            this.IsShowHeatingStep1 = Visibility.Collapsed;
            this.IsShowHeatingStep2 = Visibility.Collapsed;
            this.IsShowHeatingStep3 = Visibility.Collapsed;
            this.IsShowHeatingStep4 = Visibility.Collapsed;
            this.IsShowHeatingStep5 = Visibility.Collapsed;
            this.IsShowHeatingStep6 = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows or hides one cooling step indicator. Only indices 1 to 3 do anything; for example,
        /// index 4 or 0 changes nothing and raises no notification.
        /// </summary>
        public void SetCoolingStepONOFF(int index, bool bOn)
        {
            var isVisi = bOn ? Visibility.Visible : System.Windows.Visibility.Collapsed;
            if (index == 1)
                this.IsShowCoolingStep1 = isVisi;
            else if (index == 2)
                this.IsShowCoolingStep2 = isVisi;
            else if (index == 3)
                this.IsShowCoolingStep3 = isVisi;
        }


        /// <summary>
        /// Same as the cooling version, but for heating steps 1 to 6; any other index is ignored.
        /// </summary>
        public void SetHeatingStepONOFF(int index, bool bOn)
        {
            Visibility isVisi = bOn ? Visibility.Visible : Visibility.Collapsed;
            if (index == 1)
                this.IsShowHeatingStep1 = isVisi;
            else if (index == 2)
                this.IsShowHeatingStep2 = isVisi;
            else if (index == 3)
                this.IsShowHeatingStep3 = isVisi;
            else if (index == 4)
                this.IsShowHeatingStep4 = isVisi;
            else if (index == 5)
                this.IsShowHeatingStep5 = isVisi;
            else if (index == 6)
                this.IsShowHeatingStep6 = isVisi;

        }
        /// <summary>
        /// 상태에 따라 점화 animation 구분하기 
        /// </summary>
        public void SetStep(int coolingStep, int heatingStep, bool isCoolingProp, bool isHeatingProp)
        {
            // Clears all nineteen visibility flags, including the individual step indicators, so
            // exactly one combined scene is visible when this method returns.
            this.InitStepView();

            // For cooling steps 3, 2 and 1, only isHeatingProp decides between the two scenes for
            // that step. For example, coolingStep 2 with isHeatingProp true shows
            // IsShowCooling2Proportion, and with false shows IsShowCooling2Heating2.
            if (coolingStep == 3)
            {
                if (isHeatingProp)
                    this.IsShowCooling3Proportion = Visibility.Visible;
                else
                    this.IsShowCooling3 = Visibility.Visible;
                return;
            }
            else if (coolingStep == 2)
            {
                if (isHeatingProp)
                    this.IsShowCooling2Proportion = Visibility.Visible;
                else
                    this.IsShowCooling2Heating2 = Visibility.Visible;
                return;
            }
            else if (coolingStep == 1)
            {
                if (isHeatingProp)
                    this.IsShowCooling1Proportion = Visibility.Visible;
                else
                    this.IsShowCooling1Heating4 = Visibility.Visible;
                return;
            }
            else
            {
                // Any other coolingStep, such as 0, a negative value or more than 3, falls through
                // to the proportion flags. With both flags true, the combined proportion scene is
                // shown.
                if (isCoolingProp && isHeatingProp)
                {
                    this.IsShowCoolingHeatingProportion = Visibility.Visible;
                    return;
                }
            }

            // With only isCoolingProp true, IsShowHeating5 is shown; with only isHeatingProp true,
            // IsShowHeatingProportion is shown.
            if (isCoolingProp)
            {
                this.IsShowHeating5 = Visibility.Visible;
                return;
            }
            if (isHeatingProp)
            {
                this.IsShowHeatingProportion = Visibility.Visible;
                return;
            }
            // Reached only when coolingStep is not 1 to 3 and neither proportion flag is set. For
            // example, SetStep(0, x, false, false) shows IsShowHeating6.
            this.IsShowHeating6 = Visibility.Visible;
        }

        /// <summary>
        /// Collapses every step indicator and every combined scene, raising one PropertyChanged for
        /// each of the nineteen properties.
        /// </summary>
        public void InitStepView()
        {
            this.IsShowHeatingStep1 = Visibility.Collapsed;
            this.IsShowHeatingStep2 = Visibility.Collapsed;
            this.IsShowHeatingStep3 = Visibility.Collapsed;
            this.IsShowHeatingStep4 = Visibility.Collapsed;
            this.IsShowHeatingStep5 = Visibility.Collapsed;
            this.IsShowHeatingStep6 = Visibility.Collapsed;
            this.IsShowCoolingStep1 = Visibility.Collapsed;
            this.IsShowCoolingStep2 = Visibility.Collapsed;
            this.IsShowCoolingStep3 = Visibility.Collapsed;

            this.IsShowHeatingProportion = Visibility.Collapsed;
            this.IsShowCooling1Heating4 = Visibility.Collapsed;
            this.IsShowCooling1Proportion = Visibility.Collapsed;
            this.IsShowCooling2Heating2 = Visibility.Collapsed;
            this.IsShowCooling2Proportion = Visibility.Collapsed;
            this.IsShowCooling3Proportion = Visibility.Collapsed;
            this.IsShowCooling3 = Visibility.Collapsed;
            this.IsShowCoolingHeatingProportion = Visibility.Collapsed;
            this.IsShowHeating5 = Visibility.Collapsed;
            this.IsShowHeating6 = Visibility.Collapsed;

        }
        #endregion
        /// <summary>
        /// 냉난방기의 움직임.
        /// </summary>
        public override void Run(bool bRun)
        {

            // Every equipment flag gets the same value, so Run(false) stops all six animations at
            // once, whatever was set before through ControlByString.
            this.IsRunCompressor = bRun;
            this.IsRunCondensor = bRun;
            this.IsRunHeater = bRun;
            this.IsRunPipe = bRun;
            this.IsRunSolValve = bRun;
            this.IsRunPump = bRun;


        }


        /// <summary>
        /// Switches a single part of the animation by name. The match is exact and case-sensitive,
        /// and a name that is not listed, or null, leaves every flag unchanged.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Heater": this.IsRunHeater = bRun; break;
                case "Condensor": this.IsRunCondensor = bRun; break;
                case "Pipe": this.IsRunPipe = bRun; break;
                case "SolenoidValve": this.IsRunSolValve = bRun; break;
                // The compressor case also drives the pipe and condenser flags, so turning the
                // compressor off stops those two as well.
                case "Compressor":
                    this.IsRunCompressor = bRun;
                    this.IsRunPipe = bRun;
                    this.IsRunCondensor = bRun;

                    break;
                // "Pump" sets IsRunPump, which writes the bRunUnitCooler field.
                case "Pump": this.IsRunPump = bRun; break;
            }
        }
    }
}
