/*
 * A WPF control that shows an air conditioner's running state through visibility and run flags
 * that its XAML binds to, with the control itself as the data context. Every property setter
 * stores its value and then raises PropertyChanged with that property's name, so the bound view
 * redraws whenever a caller writes a property. SetStep first calls InitStepView to collapse every
 * overlay and step indicator, then picks one of ten operating-mode overlays from a cooling step
 * count and two proportional-control flags. After that, the per-step indicators can be switched
 * one at a time with SetCoolingStepONOFF and SetHeatingStepONOFF. The six equipment flags that
 * drive the animated parts are set all together by Run, or by name through ControlByString; both
 * override members of BaseAnimation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xaml;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace Facilities
{
    /// <summary>
    /// AirConditioner.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class AirConditioner : BaseAnimation, INotifyPropertyChanged
    {
        #region
        /// <summary>
        /// These ten mode overlays are mutually exclusive in practice. SetStep collapses all of
        /// them and then makes exactly one visible, whatever arguments it gets.
        /// </summary>
        private Visibility _isShowHeatingProportion = Visibility.Collapsed; // 공조온도에 따라서 일정비율 동작
        private Visibility _isShowCooling1Proportion = Visibility.Collapsed; // 난방운전 중 외기온도에 따라서 일정비율 동작
        private Visibility _isShowCooling2Proportion = Visibility.Collapsed; // 난방운전 중 외기온도에 따라서 일정비율 동작
        private Visibility _isShowCooling3Proportion = Visibility.Collapsed; // 난방운전 중 외기온도에 따라서 일정비율 동작
        private Visibility _isShowCoolingHeatingProportion = Visibility.Collapsed; // 냉방, 난방 동시 일정비율 동작

        private Visibility _isShowCooling3 = Visibility.Collapsed; // 100%
        private Visibility _isShowCooling2Heating2 = Visibility.Collapsed; // 냉방 2, 난방 2
        private Visibility _isShowCooling1Heating4 = Visibility.Collapsed; // 냉방 1, 난방 4
        private Visibility _isShowHeating5 = Visibility.Collapsed; // 난방 5
        private Visibility _isShowHeating6 = Visibility.Collapsed; // 난방 6

        /// <summary>
        /// These nine step indicators are set one at a time by SetCoolingStepONOFF and
        /// SetHeatingStepONOFF. SetStep, InitStepView and the two AllOFF methods collapse them
        /// again.
        /// </summary>
        private Visibility _isShowHeatingStep1 = Visibility.Collapsed;
        private Visibility _isShowHeatingStep2 = Visibility.Collapsed;
        private Visibility _isShowHeatingStep3 = Visibility.Collapsed;
        private Visibility _isShowHeatingStep4 = Visibility.Collapsed;
        private Visibility _isShowHeatingStep5 = Visibility.Collapsed;
        private Visibility _isShowHeatingStep6 = Visibility.Collapsed;
        private Visibility _isShowCoolingStep1 = Visibility.Collapsed;
        private Visibility _isShowCoolingStep2 = Visibility.Collapsed;
        private Visibility _isShowCoolingStep3 = Visibility.Collapsed;

        /// <summary>
        /// These are the equipment run flags behind the IsRun properties. Run and ControlByString
        /// are the only methods here that write them.
        /// </summary>
        private bool bRunHeater = false; // 냉매 순환 파이프
        private bool bRunPipe = false; // 용수 공급 파이프
        private bool bRunUnitCooler = false; // Unit Cooler
        private bool bRunSolValve = false; // 솔레노이드 밸브
        private bool bRunCondensor = false; // 응축기
        private bool bRunCompressor = false; // 압축기

        /// <summary>
        /// XAML bindings subscribe to this event. Without it being raised, the view would keep
        /// showing the values it read at load time.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The info argument must match a public property name exactly, because bindings match on
        /// that string. A misspelt name raises the event but refreshes nothing.
        /// </summary>
        protected void OnPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Like every property below, the setter raises PropertyChanged even when the new value
        /// equals the old one. A repeated write therefore still triggers a rebind.
        /// </summary>
        public Visibility IsShowHeatingProportion
        {
            set
            {
                _isShowHeatingProportion = value;
                OnPropertyChanged("IsShowHeatingProportion");
            }
            get { return _isShowHeatingProportion; }
        }

        public Visibility IsShowHeatingStep1
        {
            set
            {
                _isShowHeatingStep1 = value;
                OnPropertyChanged("IsShowHeatingStep1");
            }
            get { return _isShowHeatingStep1; }
        }

        public Visibility IsShowHeatingStep2
        {
            set
            {
                _isShowHeatingStep2 = value;
                OnPropertyChanged("IsShowHeatingStep2");
            }
            get { return _isShowHeatingStep2; }
        }

        public Visibility IsShowHeatingStep3
        {
            set
            {
                _isShowHeatingStep3 = value;
                OnPropertyChanged("IsShowHeatingStep3");
            }
            get { return _isShowHeatingStep3; }
        }

        public Visibility IsShowHeatingStep4
        {
            set
            {
                _isShowHeatingStep4 = value;
                OnPropertyChanged("IsShowHeatingStep4");
            }
            get { return _isShowHeatingStep4; }
        }

        public Visibility IsShowHeatingStep5
        {
            set
            {
                _isShowHeatingStep5 = value;
                OnPropertyChanged("IsShowHeatingStep5");
            }
            get { return _isShowHeatingStep5; }
        }

        public Visibility IsShowHeatingStep6
        {
            set
            {
                _isShowHeatingStep6 = value;
                OnPropertyChanged("IsShowHeatingStep6");
            }
            get { return _isShowHeatingStep6; }
        }

        public Visibility IsShowCoolingStep1
        {
            set
            {
                _isShowCoolingStep1 = value;
                OnPropertyChanged("IsShowCoolingStep1");
            }
            get { return _isShowCoolingStep1; }
        }

        public Visibility IsShowCoolingStep2
        {
            set
            {
                _isShowCoolingStep2 = value;
                OnPropertyChanged("IsShowCoolingStep2");
            }
            get { return _isShowCoolingStep2; }
        }

        public Visibility IsShowCoolingStep3
        {
            set
            {
                _isShowCoolingStep3 = value;
                OnPropertyChanged("IsShowCoolingStep3");
            }
            get { return _isShowCoolingStep3; }
        }


        /// <summary>
        /// This text has no default value, so it stays null until a caller assigns it. The same
        /// holds for HeatingOutput.
        /// </summary>
        private string _coolingOutput;
        public string CoolingOutput
        {
            set
            {
                _coolingOutput = value;
                OnPropertyChanged("CoolingOutput");
            }
            get { return _coolingOutput; }
        }

        private string _heatingOutput;
        public string HeatingOutput
        {
            set
            {
                _heatingOutput = value;
                OnPropertyChanged("HeatingOutput");
            }
            get { return _heatingOutput; }
        }

        public Visibility IsShowCooling1Proportion
        {
            set
            {
                _isShowCooling1Proportion = value;
                OnPropertyChanged("IsShowCooling1Proportion");
            }
            get { return _isShowCooling1Proportion; }
        }

        public Visibility IsShowCooling2Proportion
        {
            set
            {
                _isShowCooling2Proportion = value;
                OnPropertyChanged("IsShowCooling2Proportion");
            }
            get { return _isShowCooling2Proportion; }
        }

        public Visibility IsShowCooling3Proportion
        {
            set
            {
                _isShowCooling3Proportion = value;
                OnPropertyChanged("IsShowCooling3Proportion");
            }
            get { return _isShowCooling3Proportion; }
        }

        public Visibility IsShowCoolingHeatingProportion
        {
            set
            {
                _isShowCoolingHeatingProportion = value;
                OnPropertyChanged("IsShowCoolingHeatingProportion");
            }
            get { return _isShowCoolingHeatingProportion; }
        }

        public Visibility IsShowCooling3
        {
            set
            {
                _isShowCooling3 = value;
                OnPropertyChanged("IsShowCooling3");
            }
            get { return _isShowCooling3; }
        }

        public Visibility IsShowCooling2Heating2
        {
            set
            {
                _isShowCooling2Heating2 = value;
                OnPropertyChanged("IsShowCooling2Heating2");
            }
            get { return _isShowCooling2Heating2; }
        }

        public Visibility IsShowCooling1Heating4
        {
            set
            {
                _isShowCooling1Heating4 = value;
                OnPropertyChanged("IsShowCooling1Heating4");
            }
            get { return _isShowCooling1Heating4; }
        }

        public Visibility IsShowHeating5
        {
            set
            {
                _isShowHeating5 = value;
                OnPropertyChanged("IsShowHeating5");
            }
            get { return _isShowHeating5; }
        }

        public Visibility IsShowHeating6
        {
            set
            {
                _isShowHeating6 = value;
                OnPropertyChanged("IsShowHeating6");
            }
            get { return _isShowHeating6; }
        }

        /// <summary>
        /// This flag and the other five IsRun flags start false, so nothing animates until Run or
        /// ControlByString turns a part on.
        /// </summary>
        public bool IsRunHeater
        {
            set
            {
                bRunHeater = value;
                OnPropertyChanged("IsRunHeater");
            }
            get { return bRunHeater; }
        }

        public bool IsRunPipe
        {
            set
            {
                bRunPipe = value;
                OnPropertyChanged("IsRunPipe");
            }
            get { return bRunPipe; }
        }

        public bool IsRunUnitCooler
        {
            set
            {
                bRunUnitCooler = value;
                OnPropertyChanged("IsRunUnitCooler");
            }
            get { return bRunUnitCooler; }
        }

        public bool IsRunSolValve
        {
            set
            {
                bRunSolValve = value;
                OnPropertyChanged("IsRunSolValve");
            }
            get { return bRunSolValve; }
        }

        public bool IsRunCondensor
        {
            set
            {
                bRunCondensor = value;
                OnPropertyChanged("IsRunCondensor");
            }
            get { return bRunCondensor; }
        }

        public bool IsRunCompressor
        {
            set
            {
                bRunCompressor = value;
                OnPropertyChanged("IsRunCompressor");
            }
            get { return bRunCompressor; }
        }

        #endregion

        /// <summary>
        /// InitializeComponent has to run before the data context is set, so that the XAML elements
        /// exist when the bindings resolve against this instance.
        /// </summary>
        public AirConditioner()
        {
            InitializeComponent();
            // Pointing DataContext at the control itself lets the XAML bind directly to the
            // properties above, without a separate view model.
            this.DataContext = this;

            // AniName and VarDictionary are inherited from BaseAnimation. This constructor only
            // fills them with this control's label and part descriptions.
            AniName = "냉난방기";

            // The keys added here and the names ControlByString accepts are separate lists.
            // ControlByString also takes "Pipe" and "Airblower", and it has no "UnitCooler" case,
            // so it cannot be assumed that every key here can be passed to it.
            VarDictionary.Add("Heater", "냉매 순환 파이프");
            VarDictionary.Add("Condensor", "냉각수 순환 파이프");
            VarDictionary.Add("Compressor", "용수 공급 파이프");
            VarDictionary.Add("UnitCooler", "압축기");
            VarDictionary.Add("SolenoidValve", "순환펌프");
        }

        /// <summary>
        /// This clears only the three cooling indicators and leaves the mode overlays alone, unlike
        /// InitStepView.
        /// </summary>
        public void CoolingStepAllOFF()
        {
            IsShowCoolingStep1 = Visibility.Collapsed;
            IsShowCoolingStep2 = Visibility.Collapsed;
            IsShowCoolingStep3 = Visibility.Collapsed;
        }

        /// <summary>
        /// This clears the six heating indicators only. The cooling indicators and mode overlays
        /// keep their current state.
        /// </summary>
        public void HeatingStepAllOFF()
        {
            IsShowHeatingStep1 = Visibility.Collapsed;
            IsShowHeatingStep2 = Visibility.Collapsed;
            IsShowHeatingStep3 = Visibility.Collapsed;
            IsShowHeatingStep4 = Visibility.Collapsed;
            IsShowHeatingStep5 = Visibility.Collapsed;
            IsShowHeatingStep6 = Visibility.Collapsed;
        }

        /// <summary>
        /// The index is 1-based. For example, index 2 with bOn true shows the second cooling
        /// indicator and leaves the others as they are. Any index outside 1 to 3 is silently
        /// ignored.
        /// </summary>
        public void SetCoolingStepONOFF(int index, bool bOn)
        {
            Visibility vis = bOn ? Visibility.Visible : Visibility.Collapsed;

            if (index == 1)
            {
                IsShowCoolingStep1 = vis;
            }
            else if (index == 2)
            {
                IsShowCoolingStep2 = vis;
            }
            else if (index == 3)
            {
                IsShowCoolingStep3 = vis;
            }
        }

        /// <summary>
        /// The heating counterpart takes a 1-based index from 1 to 6, and any other value changes
        /// nothing. Call it after SetStep, because SetStep's InitStepView call collapses every
        /// indicator.
        /// </summary>
        public void SetHeatingStepONOFF(int index, bool bOn)
        {
            Visibility vis = bOn ? Visibility.Visible : Visibility.Collapsed;

            if (index == 1)
            {
                IsShowHeatingStep1 = vis;
            }
            else if (index == 2)
            {
                IsShowHeatingStep2 = vis;
            }
            else if (index == 3)
            {
                IsShowHeatingStep3 = vis;
            }
            else if (index == 4)
            {
                IsShowHeatingStep4 = vis;
            }
            else if (index == 5)
            {
                IsShowHeatingStep5 = vis;
            }
            else if (index == 6)
            {
                IsShowHeatingStep6 = vis;
            }
        }

        /// <summary>
        /// Mode selection: when coolingStep is 1, 2 or 3, isCoolingProp is ignored. In that case
        /// isHeatingProp alone chooses between that step's proportional overlay and its fixed
        /// overlay.
        /// </summary>
        public void SetStep(int coolingStep, int heatingStep, bool isCoolingProp, bool isHeatingProp)
        {
            // Clearing everything first is what keeps at most one overlay visible. Without it,
            // overlays from an earlier call would stay on screen next to the new one.
            InitStepView();

            // For example, SetStep(3, x, true, true) shows IsShowCooling3Proportion, while
            // SetStep(3, x, true, false) shows IsShowCooling3.
            if (coolingStep == 3)
            {
                if (isHeatingProp)
                    IsShowCooling3Proportion = Visibility.Visible;
                else
                    IsShowCooling3 = Visibility.Visible;
            }
            else if (coolingStep == 2)
            {
                if (isHeatingProp)
                    IsShowCooling2Proportion = Visibility.Visible;
                else
                    IsShowCooling2Heating2 = Visibility.Visible;
            }
            else if (coolingStep == 1)
            {
                if (isHeatingProp)
                    IsShowCooling1Proportion = Visibility.Visible;
                else
                    IsShowCooling1Heating4 = Visibility.Visible;
            }
            else
            {
                // Any other coolingStep, including 0, negatives or values above 3, lands here.
                // When both flags are true, the combined cooling and heating proportional overlay
                // is shown, and the early return skips the heating-only choices below.
                if (isCoolingProp)
                {
                    if (isHeatingProp)
                    {
                        IsShowCoolingHeatingProportion = Visibility.Visible;
                        return;
                    }
                }
                // isCoolingProp alone gives Heating5. With neither flag set, isHeatingProp alone
                // gives HeatingProportion. With both flags false the result is Heating6. For
                // example, SetStep(0, x, false, false) ends with only IsShowHeating6 visible.
                if (isCoolingProp)
                    IsShowHeating5 = Visibility.Visible;
                else
                {
                    if (isHeatingProp)
                        IsShowHeatingProportion = Visibility.Visible;
                    else
                        IsShowHeating6 = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// This collapses all nineteen Visibility properties, both the nine step indicators and the
        /// ten mode overlays, and raises one PropertyChanged for each.
        /// </summary>
        public void InitStepView()
        {
            IsShowHeatingStep1 = Visibility.Collapsed;
            IsShowHeatingStep2 = Visibility.Collapsed;
            IsShowHeatingStep3 = Visibility.Collapsed;
            IsShowHeatingStep4 = Visibility.Collapsed;
            IsShowHeatingStep5 = Visibility.Collapsed;
            IsShowHeatingStep6 = Visibility.Collapsed;

            IsShowCoolingStep1 = Visibility.Collapsed;
            IsShowCoolingStep2 = Visibility.Collapsed;
            IsShowCoolingStep3 = Visibility.Collapsed;

            IsShowHeatingProportion = Visibility.Collapsed;

            IsShowCooling1Heating4 = Visibility.Collapsed;
            IsShowCooling1Proportion = Visibility.Collapsed;

            IsShowCooling2Heating2 = Visibility.Collapsed;
            IsShowCooling2Proportion = Visibility.Collapsed;

            IsShowCooling3Proportion = Visibility.Collapsed;

            IsShowCooling3 = Visibility.Collapsed;
            IsShowCoolingHeatingProportion = Visibility.Collapsed;
            IsShowHeating5 = Visibility.Collapsed;
            IsShowHeating6 = Visibility.Collapsed;
        }

        /// <summary>
        /// This switches all six animated parts on or off together. Each assignment raises its own
        /// notification, so bound elements update one after another.
        /// </summary>
        public override void Run(bool bRun)
        {
            IsRunCompressor = bRun;
            IsRunCondensor = bRun;
            IsRunHeater = bRun;
            IsRunPipe = bRun;
            IsRunSolValve = bRun;
            IsRunUnitCooler = bRun;
        }

        /// <summary>
        /// Matching is exact and case-sensitive. A name with no case, or a null name, falls to the
        /// default branch and changes nothing.
        /// </summary>
        public override void ControlByString(string prop, bool bRun)
        {
            switch (prop)
            {
                case "Heater":
                    IsRunHeater = bRun;
                    break;
                case "Condensor":
                    IsRunCondensor = bRun;
                    break;
                case "Pipe":
                    IsRunPipe = bRun;
                    break;
                case "SolenoidValve":
                    IsRunSolValve = bRun;
                    break;
                // "Compressor" also drives the pipe and condensor flags, so turning the compressor
                // off stops those two parts as well. This happens even if they were started
                // separately by name.
                case "Compressor":
                    IsRunCompressor = bRun;
                    IsRunPipe = bRun;
                    IsRunCondensor = bRun;
                    break;
                // The "Airblower" name controls the unit cooler flag, which is why no "UnitCooler"
                // case exists here.
                case "Airblower":
                    IsRunUnitCooler = bRun;
                    break;
                default:
                    break;
            }
        }
    }
}
