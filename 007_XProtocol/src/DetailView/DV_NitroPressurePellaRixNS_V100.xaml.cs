/*
 * Shows one controller's pressure and nitrogen readings. UpdateUI decodes a raw byte buffer at
 * converter addresses into the current readings, the sensor and alarm setup texts, the warning
 * LEDs and the power image, then queues the readings for a two-line realtime chart. The chart's
 * points live in two observable collections that Init binds to the plotter through
 * EnumerableDataSource, so adding or removing items redraws the lines. Trimming and appending
 * happen on the plotter's dispatcher. Each setup button passes the same address that UpdateUI
 * reads, with the current value taken from controller.recent_data.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_NitroPressurePellaRixNS_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_NitroPressurePellaRixNS_V100 : BaseDetailView
    {
        /// <summary>
        /// Pressure points; bound to the plotter in Init and changed only in
        /// UpdateRealtimeGraphCall.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        /// <summary>
        /// Nitrogen points, handled the same way as rtgraph_col1.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        /// <summary>
        /// Index 0 colours the pressure line and index 1 the nitrogen line.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;


        /// <summary>
        /// Leaves controller unset, which is why imgPower_MouseUp checks it for null.
        /// </summary>
        public DV_NitroPressurePellaRixNS_V100() : base()
        {
            InitializeComponent();

            this.Init();
        }

        /// <summary>
        /// ctrl must be non-null because its Name is read at once for the header text.
        /// </summary>
        public DV_NitroPressurePellaRixNS_V100(Common.Controller ctrl) : base()
        {
            InitializeComponent();

            this.controller = ctrl;
            this.UpdateTextBlock(txtDetailController, ctrl.Name);

            this.Init();
        }


        /// <summary>
        /// Must run after InitializeComponent, since it uses realtimePlotter and dateAxis from the
        /// XAML.
        /// </summary>
        void Init()
        {
            rt_colors = new Color[2];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(0xFF, 0xA1, 0x00);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0x4B, 0xFA, 0x06);

            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();


            // Each line is added with its own colour and legend name, which ties the pressure
            // series to rt_colors[0] and the nitrogen series to rt_colors[1].
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), rt_colors[0], 2, Res2Str("pressure"));
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col2), rt_colors[1], 2, Res2Str("nitrogen"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }


        /// <summary>
        /// X is the item's Date converted through dateAxis, so points sit on the time axis. Y is
        /// the raw Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(
                ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }


        /// <summary>
        /// Sets the row height directly on the UI thread. From another thread it queues the change
        /// with BeginInvoke, so the row may not have changed yet when this returns.
        /// </summary>
        void ShowKeyValue(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowKeyValueCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(
                    new ShowHumidCurrentInCurValuesPanelDelegate(ShowKeyValueCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Only this delegate's signature matters; it is used for ShowKeyValueCall.
        /// </summary>
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);

        /// <summary>
        /// A height of 45 shows the key/value row and 0 collapses it.
        /// </summary>
        void ShowKeyValueCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
            {
                rdef.Height = new GridLength(45);
            }
            else
            {
                rdef.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// Returns early on a null or empty buffer. Any other buffer is read at fixed converter
        /// addresses without checking its length.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            Int16 val_s16;
            UInt16 val_u16;
            // Bit 0x02 marks the pressure reading as present and 0x04 the nitrogen reading. Only
            // flagged series get a chart point.
            Byte bAvailable = 0;
            double dValue1 = 0;
            double dValue2 = 0;


            // Sensor Setup : Spec
            switch (Util.CalAddress.mGetConverterAddrToUInt16(data, 238))
            {
                // Address 238 selects the spec label: 0 shows pressure, 1 shows nitrogen, and any
                // other value shows "unknown".
                case 0:
                    UpdateTextBlock(txtSensorSetupSpec, Res2Str("pressure"));
                    break;
                case 1:
                    UpdateTextBlock(txtSensorSetupSpec, Res2Str("nitrogen"));
                    break;
                default:
                    UpdateTextBlock(txtSensorSetupSpec, "unknown");
                    break;
            }

            val_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            // A zero at address 241 hides the pressure row. Otherwise the signed value at 211 is
            // in tenths, e.g. 123 becomes 12.3bar.
            if (val_u16 == 0)
            {
                ShowKeyValue(KeyValuePressure, false);
            }
            else
            {
                val_s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
                dValue1 = val_s16 * 0.1;
                UpdateTextBlock(curPressure, string.Format("{0:F1}bar", dValue1));

                ShowKeyValue(KeyValuePressure, true);
                bAvailable = (byte)(bAvailable | (byte)0x02);
            }

            val_u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            // A zero at address 242 hides the nitrogen row. Otherwise the value at 212 is shown as
            // whole ppm.
            if (val_u16 == 0)
            {
                ShowKeyValue(KeyValueNitro, false);
            }
            else
            {
                val_s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
                dValue2 = val_s16;
                UpdateTextBlock(curNitro, string.Format("{0}ppm", dValue2));

                ShowKeyValue(KeyValueNitro, true);
                bAvailable = (byte)(bAvailable | (byte)0x04);
            }

            // Takes the second byte of address 207. It drives the power image, and its bit 0x80
            // drives the output alarm LED.
            int iPos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            SetImagePowerButton(imgPower, data[iPos], 1);
            SetLEDForSystem(data[iPos], 0x80, imgOutputAlarm);



            //Start of warning
            iPos = Util.CalAddress.mGetConverterAddressPos(235);

            //Warning List 1
            SetLEDForWarning(data[iPos + 1], 0x01, imgWarnDischargeTempSensor); //discharge temp sensor error
            // Both warning bytes come from address 235: iPos+1 holds list 1 and iPos holds list 0.
            // Each LED tests one bit of its byte.
            SetLEDForWarning(data[iPos + 1], 0x04, imgWarnPressure); //pressure measuring sensor error
            SetLEDForWarning(data[iPos + 1], 0x08, imgWarnNitro); //nitrogen concentration measuring sensor error
            SetLEDForWarning(data[iPos + 1], 0x40, imgWarnLowTemp);
            SetLEDForWarning(data[iPos + 1], 0x80, imgWarnHighTemp);

            //Warning List 0
            SetLEDForWarning(data[iPos], 0x01, imgWarnLP); //low pressure alarm
            SetLEDForWarning(data[iPos], 0x02, imgWarnHP); //high pressure alarm
            SetLEDForWarning(data[iPos], 0x04, imgWarnLowConcentration); //low nitrogen concentration alarm
            SetLEDForWarning(data[iPos], 0x08, imgWarnHighConcentration); //high nitrogen concentration alarm


            // Sensor Setup : Pressure Cal.
            sbyte val_sbyte = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 247);
            // The high bit is ignored when reading this signed byte, and the value is in tenths of
            // a bar. The dialog matches this with scale 10 and a range of ±9.9.
            UpdateTextBlock(txtSensorSetupPressCal, string.Format("{0:F1}bar", (double)val_sbyte * 0.1));

            // Sensor Setup : Nitrogen Cal.
            val_s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            // The nitrogen calibration is used as whole ppm, matching scale 1 in its dialog.
            UpdateTextBlock(txtSensorSetupNitroCal, string.Format("{0}ppm", val_s16));




            // Alarm Setup : LP
            val_s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            // -11 means the LP alarm is unused. It lies just below the settable minimum of
            // -1.0bar, which is -10 raw. Other values are tenths, e.g. 350 shows 35.0bar.
            if (val_s16 == -11)
                UpdateTextBlock(txtAlarmSetupLP, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupLP, string.Format("{0:F1}bar", (double)val_s16 * 0.1));

            // Alarm Setup : HP
            val_s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            // The HP alarm uses the same -11 sentinel and tenth-bar scaling as LP.
            if (val_s16 == -11)
                UpdateTextBlock(txtAlarmSetupHP, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHP, string.Format("{0:F1}bar", (double)val_s16 * 0.1));

            // Alarm Setup : Low Nitrogen
            val_s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            // -1 means the low-concentration alarm is unused, since the settable range starts at
            // 0ppm.
            if (val_s16 == -1)
                UpdateTextBlock(txtAlarmSetupLowConcentration, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupLowConcentration, string.Format("{0}ppm", val_s16));

            // Alarm Setup : High Nitrogen
            val_s16 = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            // The high-concentration alarm uses the same -1 sentinel as the low one.
            if (val_s16 == -1)
                UpdateTextBlock(txtAlarmSetupHighConcentration, Res2Str("unused"));
            else
                UpdateTextBlock(txtAlarmSetupHighConcentration, string.Format("{0}ppm", val_s16));


            // A disabled reading keeps its value at 0, but its bit in bAvailable is clear, so no
            // point is plotted for it.
            UpdateRealtimeGraph(dValue1, dValue2, bAvailable);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, Byte bUseGraph);

        /// <summary>
        /// Always queues the work with BeginInvoke, even on the UI thread, so UpdateUI returns
        /// before any point is added.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, Byte bUseGraph)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), new object[] { value1, value2, bUseGraph });
        }

        /// <summary>
        /// Runs on the plotter's thread. It drops old points from the front of each series, then
        /// appends the new ones. Points are appended in time order, so the oldest are always at
        /// index 0.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, Byte bUseGraph)
        {
            System.DateTime dtNow = DateTime.Now;

            try
            {
                RealtimeGraphItem rtitem;

                //for col1
                while (true)
                {
                    // remove all of items before ? minutes
                    if (rtgraph_col1.Count > 0)
                    {
                        rtitem = rtgraph_col1[0];

                        // The window is RealtimeGraphWidth minutes; a width of 5 drops points
                        // older than 300 seconds.
                        if ((System.DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }


                //for col2
                while (true)
                {
                    // remove all of items before ? minutes
                    if (rtgraph_col2.Count > 0)
                    {
                        rtitem = rtgraph_col2[0];
                        // Same trimming as col1, with the same window.
                        if ((System.DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col2.RemoveAt(0);
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }


                // If the newest pressure point is not older than now, both adds are skipped. This
                // keeps timestamps increasing. Only col1 is checked, so the guard does nothing
                // while col1 is empty.
                if (rtgraph_col1.Count > 0)
                {
                    rtitem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtNow <= rtitem.Date) return;
                }


                // Each series gets a point only when its availability bit from UpdateUI is set.
                if ((bUseGraph & 0x02) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = dtNow, Rate = value1 });

                if ((bUseGraph & 0x04) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = dtNow, Rate = value2 });
            }
            catch (System.Exception ex)
            {
                // Any exception is logged with its stack trace and not rethrown, so one failed
                // update does not stop later ones.
                Util.Logging.PrintLog("DV_NitroPressurePellaRixNS_V100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSensorSetupSpec_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems comboItems = new SetupWindows.ListValueItems();
            comboItems.Add(0, Res2Str("pressure"));
            comboItems.Add(1, Res2Str("nitrogen"));

            // In these handlers, the recent_data index is the address minus 200. Here, 38 holds
            // the current value of address 238.
            SetupControllerListValue(Res2Str("spec"), controller.recent_data[38], (ushort)238, false, comboItems);
        }

        private void btnSensorSetupPressCal_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-9.9~9.9", "bar");
            // Scale 10 stores bar in tenths, matching the 0.1 factor UpdateUI applies to address
            // 247.
            SetupControllerValue(Res2Str("pressure_cal"), txtSensorSetupPressCal.Text, "bar", (ushort)247, 10, sRange, -9.9, 9.9);
        }

        private void btnSensorSetupNitroCal_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-2000~2000", "ppm");
            // Scale 1 keeps ppm unscaled, matching the display of address 248.
            SetupControllerValue(Res2Str("nitrogen_cal"), txtSensorSetupNitroCal.Text, "ppm", (ushort)248, 1, sRange, -2000, 2000);
        }

        private void btnAlarmSetupLP_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-1.0~35.0", "bar");
            // -11 is offered as the special value shown as "unused". The last argument tells the
            // dialog whether the stored value is already that sentinel.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtAlarmSetupLP.Text, "bar",
                (ushort)262, 10, sRange, -1, 35, false, -11, Res2Str("unused"), controller.recent_data[62] == -11);
        }

        private void btnAlarmSetupHP_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("-1.0~35.0", "bar");
            // Same as the LP alarm, but for address 263 and recent_data[63].
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtAlarmSetupHP.Text, "bar",
                (ushort)263, 10, sRange, -1, 35, false, -11, Res2Str("unused"), controller.recent_data[63] == -11);
        }

        private void btnAlarmSetupLowConcentration_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0~10000", "ppm");
            // The concentration alarms use -1 as their "unused" value, within a 0 to 10000ppm
            // range.
            SetupControllerValue_SingleMatchedValue(Res2Str("low_concentration"), txtAlarmSetupLowConcentration.Text, "ppm",
                (ushort)264, 1, sRange, 0, 10000, false, -1, Res2Str("unused"), controller.recent_data[64] == -1);
        }

        private void btnAlarmSetupHighConcentration_Click(object sender, RoutedEventArgs e)
        {
            string sRange = Range2Str("0~10000", "ppm");
            // Same as the low-concentration alarm, but for address 265 and recent_data[65].
            SetupControllerValue_SingleMatchedValue(Res2Str("high_concentration"), txtAlarmSetupHighConcentration.Text, "ppm",
                (ushort)265, 1, sRange, 0, 10000, false, -1, Res2Str("unused"), controller.recent_data[65] == -1);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // controller is null only after the parameterless constructor. Otherwise the power
            // value at address 234 is changed, starting from recent_data[34].
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
                SetupChangePowerValue((ushort)234, (ushort)controller.recent_data[34], 256);
        }

        /// <summary>
        /// Resets the LEDs, texts and power image to a blank state. The chart collections and the
        /// row visibility are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            SetLEDForSystem(0, 0, imgWarnDischargeTempSensor);
            SetLEDForSystem(0, 0, imgWarnPressure);
            SetLEDForSystem(0, 0, imgWarnNitro);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnLowConcentration);
            SetLEDForSystem(0, 0, imgWarnHighConcentration);
            SetLEDForSystem(0, 0, imgOutputAlarm);

            UpdateTextBlock(curPressure, "");
            UpdateTextBlock(curNitro, "");

            UpdateTextBlock(txtSensorSetupPressCal, "");
            UpdateTextBlock(txtSensorSetupNitroCal, "");

            UpdateTextBlock(txtAlarmSetupLP, "");
            UpdateTextBlock(txtAlarmSetupHP, "");
            UpdateTextBlock(txtAlarmSetupLowConcentration, "");
            UpdateTextBlock(txtAlarmSetupHighConcentration, "");

            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
