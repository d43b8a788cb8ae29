/*
 * Shows live power-meter readings and, for one protocol variant, overcurrent setup values and
 * alarm states. UpdateUI decodes values at fixed addresses relative to START_ADDR and pushes each
 * one into the animation control by property name. Calls that arrive off the UI thread are queued
 * on that control's dispatcher. When the controller's ProtocolKey matches the overcurrent key,
 * UpdateUI also shows the limits stored in additional_List and colors four alarm borders from the
 * bitmask in tempVariableList. The two setup buttons hand editing of those limits to the base
 * class.
 */
using System;

using System.Windows.Media.Animation;
using System.Windows.Threading;

using Common;
using Facilities;
using Util;
using XControls;
using System.Windows.Controls;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    public partial class DV_Accura3300 : BaseDetailView
    {
        /// <summary>
        /// Lets BeginInvoke queue UpdateGauge with its property name and value when the caller is
        /// not on the dispatcher thread.
        /// </summary>
        private delegate void UpdateGaugeDelegate(string prop, double value);

        /// <summary>
        /// Both brushes are assigned in Init, which each constructor calls after
        /// InitializeComponent.
        /// </summary>
        Brush grayBGColor = null;
        Brush redBGColor = null;
        
        public DV_Accura3300()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// The controller is stored before Init runs, because Init reads its ProtocolKey to decide
        /// whether the setup row stays visible.
        /// </summary>
        public DV_Accura3300(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
        private void Init()
        {
            // For every other protocol key, the row height is set to zero pixels so the space is
            // removed. Hidden on its own would hide the panel but still reserve its space.
            if(controller.ProtocolKey != "PWACCURA3300OVERCURRENT100001")
            {
                rdfSetup.Height = new System.Windows.GridLength(0, System.Windows.GridUnitType.Pixel);
                stkSetup.Visibility = System.Windows.Visibility.Hidden;
            }

            grayBGColor = new SolidColorBrush(Color.FromRgb(130, 143, 148));
            redBGColor = new SolidColorBrush(Color.FromRgb(255, 61, 86));
        }
        private void UpdateGaugeCall(string prop, double value)
        {
            // On the dispatcher thread the gauge is set at once. Otherwise BeginInvoke queues the
            // call and returns, so the value appears later.
            if (ani.Dispatcher.CheckAccess()) UpdateGauge(prop, value);
            else ani.Dispatcher.BeginInvoke(new UpdateGaugeDelegate(this.UpdateGauge), prop, value);
        }
        private void UpdateGauge(string prop, double value)
        {
            ani.SetValue(prop, value);
        }
        /// <summary>
        /// Lights the border when any masked bit is set. For example, data 0x05 with mask 0x04
        /// gives 0x04, so the border turns red; with mask 0x02 the result is 0, so it turns gray.
        /// </summary>
        private void SetWarningBorderColor(byte data, byte mask, Border bd)
        {
            bool bON = false;
            if ((data & mask) > 0) bON = true;

            if (bd.CheckAccess()) SetWarningBorderColorCall(bd, bON);
            else bd.Dispatcher.BeginInvoke(new Action<Border, bool>(this.SetWarningBorderColorCall), bd, bON);
        }
        /// <summary>
        /// Uses the same thread handling as the masked overload, but takes a flag the caller has
        /// already computed.
        /// </summary>
        private void SetWarningBorderColor(bool bON, Border bd)
        {
            if (bd.CheckAccess()) SetWarningBorderColorCall(bd, bON);
            else bd.Dispatcher.BeginInvoke(new Action<Border, bool>(this.SetWarningBorderColorCall), bd, bON);
        }
        private void SetWarningBorderColorCall(Border bd, bool bOn)
        {
            if (bOn) bd.Background = redBGColor;
            else bd.Background = grayBGColor;
        }
        /// <summary>
        /// Null or empty data returns without changing any display. Addresses step by two between
        /// readings, and each one is located relative to START_ADDR. Most readings are rounded to
        /// one decimal place, so 229.96 becomes 230.0.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            double data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11013);
            UpdateGaugeCall("VoltageA", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11015);
            UpdateGaugeCall("VoltageB", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11017);
            UpdateGaugeCall("VoltageC", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11019);
            UpdateGaugeCall("VoltageAverage", Math.Round(data_d, 1));

            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11021);
            UpdateGaugeCall("CurrentA", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11023);
            UpdateGaugeCall("CurrentB", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11025);
            UpdateGaugeCall("CurrentC", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11027);
            UpdateGaugeCall("CurrentAverage", Math.Round(data_d, 1));

            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11029);
            UpdateGaugeCall("LineVoltageAB", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11031);
            UpdateGaugeCall("LineVoltageBC", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11033);
            UpdateGaugeCall("LineVoltageCA", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11035);
            UpdateGaugeCall("LineVoltageAverage", Math.Round(data_d, 1));

            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11037);
            UpdateGaugeCall("kWA", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11039);
            UpdateGaugeCall("kWB", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11041);
            UpdateGaugeCall("kWC", Math.Round(data_d, 1));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11043);
            UpdateGaugeCall("kWTotal", Math.Round(data_d, 1));


            // Addresses 11045 through 11059 are not shown. Power factors are rounded to two
            // places, so 0.9876 becomes 0.99.
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11061);
            UpdateGaugeCall("pfA", Math.Round(data_d, 2));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11063);
            UpdateGaugeCall("pfB", Math.Round(data_d, 2));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11065);
            UpdateGaugeCall("pfC", Math.Round(data_d, 2));
            data_d = CalAddress.mGetConverterAddrToFloatABCD(data, (int)Utility.Util_Accura3300.START_ADDR, 11067);
            UpdateGaugeCall("pfTotal", Math.Round(data_d, 2));


            // Energy is decoded as a 32-bit integer and passed to the gauge without rounding.
            int kwh = CalAddress.mGetConverterAddrToInt32(data, (int)Utility.Util_Accura3300.START_ADDR, 11073);
            UpdateGaugeCall("kWh", kwh);

            // Only the overcurrent variant has setup values and alarm borders to refresh.
            if(controller.ProtocolKey == "PWACCURA3300OVERCURRENT100001")
            {
                int ocVal = Convert.ToInt32(controller.additional_List["OverCurrent"]);
                int ocdVal = Convert.ToInt32(controller.additional_List["OverCurrentDelay"]);
                string msg = string.Empty;

                // Zero means the limit is off and shows the localized "unused" text. For example,
                // 150 is shown as "150A", and a delay of 5 is shown as 5 followed by the localized
                // seconds text.
                if (ocVal == 0) msg = Res2Str("unused");
                else msg = string.Format("{0}A", ocVal);

                UpdateTextBlock(txtSetupOvercurrent, msg);

                if (ocdVal == 0) msg = Res2Str("unused");
                else msg = string.Format("{0}{1}", ocdVal, Res2Str("sec"));

                UpdateTextBlock(txtSetupOvercurrentDelay, msg);


                // Bits 0 to 3 map to phases A, B, C and the average. For example, 0x0A lights B
                // and the average, while A and C go gray. When the key is absent, the borders keep
                // their last color.
                if (controller.tempVariableList.ContainsKey("MadeWarning"))
                {
                    byte btemp = (byte)controller.tempVariableList["MadeWarning"];
                    if ((btemp & 0x01) > 0) SetWarningBorderColor(true, bdAlarmOvercurrentA); else SetWarningBorderColor(false, bdAlarmOvercurrentA);
                    if ((btemp & 0x02) > 0) SetWarningBorderColor(true, bdAlarmOvercurrentB); else SetWarningBorderColor(false, bdAlarmOvercurrentB);
                    if ((btemp & 0x04) > 0) SetWarningBorderColor(true, bdAlarmOvercurrentC); else SetWarningBorderColor(false, bdAlarmOvercurrentC);
                    if ((btemp & 0x08) > 0) SetWarningBorderColor(true, bdAlarmOvercurrentAvg); else SetWarningBorderColor(false, bdAlarmOvercurrentAvg);
                }
            }
        }
        /// <summary>
        /// Has nothing to reset; all display state is refreshed on each UpdateUI.
        /// </summary>
        public override void InitializeUI()
        {
        }

        /// <summary>
        /// Opens the base-class edit flow only if the controller already has an OverCurrent entry.
        /// It passes limits of 1 to 1000 with the unit A, plus the "unused" label that matches how
        /// UpdateUI shows zero.
        /// </summary>
        private void btnSetupOvercurrent_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string key = "OverCurrent";
            if (!controller.additional_List.ContainsKey(key)) return;

            SetupChangeAdditionalInfo_SingleMatchedValue(sender, "A", key,
                1, "1~1000A",
                1, 1000, false, 0,
                Res2Str("unused"));
        }

        /// <summary>
        /// Works the same way for OverCurrentDelay, with limits of 1 to 600 and the localized
        /// seconds unit in both the label and the range text.
        /// </summary>
        private void btnSetupOvercurrentDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            string key = "OverCurrentDelay";
            if (!controller.additional_List.ContainsKey(key)) return;

            SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), key,
                1, "1~600" + Res2Str("sec"),
                1, 600, false, 0,
                Res2Str("unused"));
        }
    }
}
