/*
 * Shows the live status and stored settings of one controller and lets the user change those
 * settings. UpdateUI decodes a raw byte array read from the controller: the current at address
 * 200, fan speed bits at 211, warning flags at 212 and settings at 214 to 219. It turns each into
 * display text on bound properties. The window is its own DataContext, so each setter that raises
 * PropertyChanged refreshes the XAML bindings. The setup button handlers send a button's label,
 * its shown value, the matching register address and an allowed range to XProtocolManager, and the
 * clearance handler writes zero to the flag register at 212.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Util;

namespace XProtocol.SetupWindows.FFU
{
    /// <summary>
    /// FFUSetupWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FFUSetupWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by the constructor that takes a controller; UpdateUI reads its Name, and every
        /// setup and clearance handler passes it to XProtocolManager.
        /// </summary>
        public Common.Controller mController { get; private set; } = null;

        string _controllerName = "";

        /// <summary>
        /// Backing fields for the five warning flags decoded from the bits at address 212; their
        /// setters notify only on an actual change.
        /// </summary>
        bool _bWarningCurrentSensor = false;
        bool _bWarningCurrentSensorThreshold = false;
        bool _bWarningOverheating = false;
        bool _bWarningOvercurrent = false;
        bool _bWarningLowcurrent = false;



        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string info)
        {
            // Copies the event to a local before the null check, so a handler removed on another
            // thread between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion


        public String ControllerName
        {
            get { return _controllerName; }
            // Raises the notification on every assignment, even when the name is unchanged, unlike
            // the warning setters below.
            set { _controllerName = value; OnPropertyChanged("ControllerName"); }
        }

        /// <summary>
        /// Backed by the Level of the fanSpeed element instead of a field, so it raises no
        /// PropertyChanged and the element shows the change itself; the assignment is skipped when
        /// the level already matches.
        /// </summary>
        public Int32 FanSpeed
        {
            get { return fanSpeed.Level; }
            set { if (fanSpeed.Level != value) fanSpeed.Level = value; }
        }

        public Boolean WarningCurrentSensor
        {
            get { return _bWarningCurrentSensor; }
            set { if (_bWarningCurrentSensor != value) { _bWarningCurrentSensor = value; OnPropertyChanged("WarningCurrentSensor"); } }
        }

        public Boolean WarningCurrentSensorThreshold
        {
            get { return _bWarningCurrentSensorThreshold; }
            set { if (_bWarningCurrentSensorThreshold != value) { _bWarningCurrentSensorThreshold = value; OnPropertyChanged("WarningCurrentSensorThreshold"); } }
        }

        public Boolean WarningOverheating
        {
            get { return _bWarningOverheating; }
            set { if (_bWarningOverheating != value) { _bWarningOverheating = value; OnPropertyChanged("WarningOverheating"); } }
        }

        public Boolean WarningOvercurrent
        {
            get { return _bWarningOvercurrent; }
            set { if (_bWarningOvercurrent != value) { _bWarningOvercurrent = value; OnPropertyChanged("WarningOvercurrent"); } }
        }

        public Boolean WarningLowcurrent
        {
            get { return _bWarningLowcurrent; }
            set { if (_bWarningLowcurrent != value) { _bWarningLowcurrent = value; OnPropertyChanged("WarningLowcurrent"); } }
        }



        /// <summary>
        /// The string properties below hold text that UpdateUI has already formatted, including
        /// units and localized words, and they notify on every assignment.
        /// </summary>
        string _curCurrent = "";
        public String CurCurrent { get { return _curCurrent; } set { _curCurrent = value; OnPropertyChanged("CurCurrent"); } }

        string _setOverCurrent = "";
        public String SetOverCurrent { get { return _setOverCurrent; } set { _setOverCurrent = value; OnPropertyChanged("SetOverCurrent"); } }

        string _setLowCurrent = "";
        public String SetLowCurrent { get { return _setLowCurrent; } set { _setLowCurrent = value; OnPropertyChanged("SetLowCurrent"); } }

        string _setFanSpeed = "";
        public String SetFanSpeed { get { return _setFanSpeed; } set { _setFanSpeed = value; OnPropertyChanged("SetFanSpeed"); } }

        string _setOperationWarningDelay = "";
        public String SetOperationWarningDelay { get { return _setOperationWarningDelay; } set { _setOperationWarningDelay = value; OnPropertyChanged("SetOperationWarningDelay"); } }

        string _setWarningDelay = "";
        public String SetWarningDelay { get { return _setWarningDelay; } set { _setWarningDelay = value; OnPropertyChanged("SetWarningDelay"); } }

        string _setOutageRecovery = "";
        public String SetOutageRecovery { get { return _setOutageRecovery; } set { _setOutageRecovery = value; OnPropertyChanged("SetOutageRecovery"); } }

        public FFUSetupWindow()
        {
            InitializeComponent();

            //
            // Window DataContext 초기화
            //
            DataContext = this;
        }

        String Res2Str(String key)
        {
            // Trims the key before the lookup, so a key with surrounding spaces resolves to the
            // same entry.
            return XLanguage.XLang.Instance.Res2Str(key.Trim());
        }

        /// <summary>
        /// Resets the text values to empty and the warnings to false; ControllerName and FanSpeed
        /// keep their last values.
        /// </summary>
        public void ClearAllData()
        {
            CurCurrent = String.Empty;
            SetOverCurrent = String.Empty;
            SetLowCurrent = String.Empty;
            SetFanSpeed = String.Empty;
            SetOperationWarningDelay = String.Empty;
            SetWarningDelay = String.Empty;
            SetOutageRecovery = String.Empty;

            WarningCurrentSensor = false;
            WarningCurrentSensorThreshold = false;
            WarningOvercurrent = false;
            WarningOverheating = false;
            WarningLowcurrent = false;
        }

        /// <summary>
        /// 도면창 UI 간단 Update. background Thread에서 호출
        /// </summary>
        /// <param name="data"></param>
        public void UpdateUI(byte[] data)
        {
            // A null buffer leaves every property unchanged.
            if (data == null) return;

            Int16 iTemper = 0;
            UInt16 id = 0;
            String temperInfo = String.Empty;

            ControllerName = mController.Name;

            // Signed value scaled by 0.1 and shown with one decimal and no unit, so a raw 123
            // becomes "12.3".
            iTemper = CalAddress.mGetConverterAddrToInt16(data, 200);
            temperInfo = String.Format("{0:F1}", iTemper * 0.1);
            CurCurrent = temperInfo;

            // Masks bits 3 to 5 of the word at 211, and the lowest set bit wins: 0x08 gives level
            // 1, 0x10 gives 2, 0x20 gives 3 and 0x18 gives 1. A masked value of zero sets level 0.
            id = (UInt16)(CalAddress.mGetConverterAddrToUInt16(data, 211) & 0x38);
            if (id > 0)
            {
                if ((id & 0x08) > 0)
                    FanSpeed = 1;
                else if ((id & 0x10) > 0)
                    FanSpeed = 2;
                else if ((id & 0x20) > 0)
                    FanSpeed = 3;
            }
            else
            {
                FanSpeed = 0;
            }

            // Resolves address 212 to a byte position and reads the five warnings from bits 0 to 4
            // of the byte after it; for example 0x0A sets WarningCurrentSensorThreshold and
            // WarningOvercurrent and clears the other three.
            Int32 pos = CalAddress.mGetConverterAddressPos(212);
            WarningCurrentSensor = (data[pos + 1] & 0x01) > 0;
            WarningCurrentSensorThreshold = (data[pos + 1] & 0x02) > 0;
            WarningOverheating = (data[pos + 1] & 0x04) > 0;
            WarningOvercurrent = (data[pos + 1] & 0x08) > 0;
            WarningLowcurrent = (data[pos + 1] & 0x10) > 0;

            iTemper = CalAddress.mGetConverterAddrToInt16(data, 214);
            // Zero means the limit is not used and shows the localized word; other values are
            // tenths of an ampere, so 25 shows "2.5A".
            if (iTemper == 0)
                temperInfo = Res2Str("unused");
            else
                temperInfo = String.Format("{0:F1}A", iTemper * 0.1);
            SetOverCurrent = temperInfo;

            iTemper = CalAddress.mGetConverterAddrToInt16(data, 215);
            if (iTemper == 0)
                temperInfo = Res2Str("unused");
            else
                temperInfo = String.Format("{0:F1}A", iTemper * 0.1);
            SetLowCurrent = temperInfo;

            id = CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Codes 0 to 3 map to OFF, LOW, MID and HIGH, the same codes listed in the range text
            // of btnSetupFanSpeed_Click.
            if (id == 0) temperInfo = "OFF";
            else if (id == 1) temperInfo = "LOW";
            else if (id == 2) temperInfo = "MID";
            else if (id == 3) temperInfo = "HIGH";
            SetFanSpeed = temperInfo;

            id = CalAddress.mGetConverterAddrToUInt16(data, 217);
            // A delay in whole seconds with the localized unit appended; zero shows the localized
            // unused word.
            if (id == 0)
                temperInfo = Res2Str("unused");
            else
                temperInfo = String.Format("{0}{1}", id, Res2Str("sec"));
            SetOperationWarningDelay = temperInfo;

            id = CalAddress.mGetConverterAddrToUInt16(data, 218);
            // Has no zero case, which matches the 1 to 99 range that btnSetupWarningDelay_Click
            // allows.
            temperInfo = String.Format("{0}{1}", id, Res2Str("sec"));
            SetWarningDelay = temperInfo;

            id = CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (id == 0)
                temperInfo = Res2Str("unused");
            else
                temperInfo = String.Format("{0}{1}", id, Res2Str("sec"));
            SetOutageRecovery = temperInfo;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the components and the DataContext are set
        /// before the controller is stored.
        /// </summary>
        public FFUSetupWindow(Common.Controller controller) : this()
        {
            this.mController = controller;
        }

        /// <summary>
        /// Reads the clicked button's content, which must be a StackPanel whose first two children
        /// are TextBlocks for the label and the shown value; any other layout returns without a
        /// call. The label with its colons removed and the displayed value text go to
        /// ChangeControllerSetup, together with the register address, unit, scale factor, hint text
        /// and allowed range.
        /// </summary>
        protected void SetupControllerValue(object sender, String itemUnit, UInt16 address, double multiply, String comment, double lowerRange, double upperRange)
        {
            if ((sender as Button) == null) return;

            StackPanel stackPanel = (sender as Button).Content as StackPanel;
            if (stackPanel == null) return;
            if (stackPanel.Children.Count < 2) return;

            TextBlock txbLabel = stackPanel.Children[0] as TextBlock;
            TextBlock txbValue = stackPanel.Children[1] as TextBlock;
            if (txbLabel == null || txbValue == null) return;

            XProtocolManager.Instance().ChangeControllerSetup(mController, txbLabel.Text.Replace(":", ""), txbValue.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
        }

        private void btnSetupOvercurrent_Click(object sender, RoutedEventArgs e)
        {
            String comment = String.Format("0:{0}, 0.1~5.0A", Res2Str("unused"));
            // Address 214 with factor 10 matches the tenths of an ampere that UpdateUI divides out
            // when it reads this register; the range starts at 0 so that the unused value can be
            // entered.
            SetupControllerValue(sender, "A", 214, 10, comment, 0, 5.0);
        }

        private void btnSetupLowcurrent_Click(object sender, RoutedEventArgs e)
        {
            String comment = String.Format("0:{0}, 0.1~5.0A", Res2Str("unused"));
            SetupControllerValue(sender, "A", 215, 10, comment, 0, 5.0);
        }

        private void btnSetupFanSpeed_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "", 216, 1, "0:OFF, 1:LOW, 2:MID, 3:HIGH", 0, 3);
        }

        private void btnSetupOperationWarningDelay_Click(object sender, RoutedEventArgs e)
        {
            String comment = String.Format("0:{0}, 1~99{1}", Res2Str("unused"), Res2Str("sec"));
            // Uses the localized seconds word as the unit and factor 1, since UpdateUI shows this
            // register as whole seconds.
            SetupControllerValue(sender, Res2Str("sec"), 217, 1, comment, 0, 99);
        }

        private void btnSetupWarningDelay_Click(object sender, RoutedEventArgs e)
        {
            String comment = String.Format("1~99{0}", Res2Str("sec"));
            // The lower bound is 1 because this delay has no unused value.
            SetupControllerValue(sender, Res2Str("sec"), 218, 1, comment, 1, 99);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            String comment = String.Format("0:{0}, 1~50{1}", Res2Str("unused"), Res2Str("sec"));
            // Outage recovery allows 0 for unused or 1 to 50 seconds.
            SetupControllerValue(sender, Res2Str("sec"), 219, 1, comment, 0, 50);
        }

        private void btnFFUWarningClearance_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxResult resultMsg = MessageBox.Show(Res2Str("alarm_remove_q"),
                                                         Res2Str("alarm_remove"),
                                                         MessageBoxButton.YesNo,
                                                         MessageBoxImage.Question);

            if (resultMsg == MessageBoxResult.No) return;

            // Writes zero to register 212, the word whose bits UpdateUI reads as the five
            // warnings.
            if (XProtocolManager.Instance().SetValueForController(mController, 212, 0, String.Empty, String.Empty, 1, 1))
            {
                MessageBox.Show(Res2Str("applied"),
                                Res2Str("ok"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Asterisk);
                // After a successful write, records the action with the converter ID, controller
                // ID, address and localized label; a failed write records nothing and shows
                // XProtocolManager's error text.
                XProtocolManager.Instance().InsertControllingData(mController.ConverterID, mController.ID, 212, Res2Str("alarm_remove"));                
            }
            else
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                                Res2Str("error"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Hand);
        }
    }
}
