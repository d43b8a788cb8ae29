/*
 * Shows the live state of one controller in a WPF detail view and sends setting changes back to
 * it. UpdateUI receives a raw byte frame and decodes set values, status bits, warning bits, output
 * bits and current readings into text blocks, LEDs and an animation. It then queues the five
 * current readings onto the plotter's dispatcher, where a sliding time window of chart points is
 * kept. The click handlers pass a label, the current text, a unit, a parameter id, a scale and a
 * range to base-class setup helpers. InitializeUI resets the indicators and blanks the text
 * blocks.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Common;

using XProtocol.SetupWindows;


namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2013T_BHV110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2013T_BHV110 : BaseDetailView
    {
        /// <summary>
        /// Builds the view without a controller. The power and defrost handlers check controller
        /// for null and show an error in that case.
        /// </summary>
        public DV_UC2013T_BHV110()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Writes the controller name and stores ctrl before Init runs, so that handlers raised
        /// later can read controller.recent_data.
        /// </summary>
        public DV_UC2013T_BHV110(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Chart point lists for the five plotted series, in the order indoor temperature, indoor
        /// humidity, brine temperature, material temperature and discharge temperature. Init wraps
        /// each list in a data source that is bound to the plotter. UpdateRealtimeGraphCall later
        /// adds and removes points directly in these same lists.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;


        /// <summary>
        /// The collections are created before the AddLineGraph calls because each graph's data
        /// source wraps its collection. Replacing a collection afterwards would leave the plotted
        /// line reading the old list. Each series is drawn with a line thickness of 2.
        /// </summary>
        void Init()
        {
            // One colour per series, in the same order as rtgraph_col1 through rtgraph_col5.
            Color[] RangeColor = new Color[5] {
                Color.FromRgb(255,0,0),
                Color.FromRgb(0,255,0),
                Color.FromRgb(0,0,255),
                Color.FromRgb(255,127,0),
                Color.FromRgb(255,0,255),
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col1),
        RangeColor[0],
        2,
        "실내온도"
        );

            realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col2),
        RangeColor[1],
        2,
        "실내습도"
        );

            realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col3),
        RangeColor[2],
        2,
        "브라인온도"
        );

            realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col4),
        RangeColor[3],
        2,
        "품온온도"
        );

            // The fifth series takes its legend text from Res2Str, while the other four use fixed
            // strings.
            realtimePlotter.AddLineGraph(
        CreateRealtimeGraphDataSource(rtgraph_col5),
        RangeColor[4],
        2,
        Res2Str("discharge_temper")
        );

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Each point's X value comes from dateAxis.ConvertToDouble applied to its Date, and its Y
        /// value from its Rate. Because of this, the series share the date axis and points must
        /// carry real timestamps.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> s = new EnumerableDataSource<RealtimeGraphItem>(rates);
            s.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            s.SetYMapping(ci => ci.Rate);
            return s;
        }

        /// <summary>
        /// Reads a big-endian signed 16-bit value. The bytes are promoted to int, combined, and
        /// then cast to short. For example, bytes 0xFF and 0x38 give 0xFF38 = 65336, which wraps to
        /// -200; at the 0.1 scale that displays as -20.
        /// </summary>
        static short ReadInt16(byte[] data, int index)
        {
            return (short)((data[index] << 8) | data[index + 1]);
        }

        /// <summary>
        /// Same layout as ReadInt16, but kept unsigned. For example, bytes 0xFF and 0x38 give
        /// 65336, and 0x00 and 0x64 give 100. It is used for fields that cannot be negative.
        /// </summary>
        static ushort ReadUInt16(byte[] data, int index)
        {
            return (ushort)((data[index] << 8) | data[index + 1]);
        }

        /// <summary>
        /// Offsets follow 16-bit big-endian words starting at index 3: word k has its high byte at
        /// 3+2k and its low byte at 4+2k. Single-byte fields read only the low byte, so data[14] is
        /// word 5. The last read is index 120, so data must hold at least 121 bytes; only null and
        /// empty arrays are rejected here. Fields shown with a 0.1 factor are stored as tenths.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            double value;
            ushort usValue;

            // Readings kept for the chart. The material and discharge values start at 0, so they
            // are still defined when their sensors are off and no reading is decoded.
            double valueTemper, valueHumid, valueBrineTemper;
            double valueMaterialTemper = 0, valueDischargeTemper = 0;
            // Bit 0x01 marks the material sensor as in use and bit 0x02 the discharge sensor.
            // UpdateRealtimeGraphCall adds a point to series 4 or 5 only when the matching bit is
            // set.
            byte bShowValues = 0;

            // Word 0, signed, in tenths: a raw value of 235 is shown as 23.5℃.
            value = ReadInt16(data, 3) * 0.1;
            UpdateTextBlock(txtSetupTemper, value + "℃");

            value = ReadInt16(data, 5) * 0.1;
            UpdateTextBlock(txtSetupHumidity, value + "%");

            // Tolerances and deviations are unsigned single bytes in tenths; for example, 15 is
            // shown as 1.5℃.
            UpdateTextBlock(txtSetupCoolingTolerance, (data[8] * 0.1) + "℃");
            UpdateTextBlock(txtSetupHeatingTolerance, (data[10] * 0.1) + "℃");
            UpdateTextBlock(txtSetupHumidDeviation, (data[12] * 0.1) + "%");

            // A zero defrost cycle is shown as the text "제상없음" instead of "0 hours". The
            // defrost-cycle click handler checks the same condition through
            // controller.recent_data[5], which is word 5, the same word as data[14].
            if (data[14] == 0)
                UpdateTextBlock(txtSetupDefrostCycle, "제상없음");
            else
                UpdateTextBlock(txtSetupDefrostCycle, data[14] + Res2Str("hours"));

            UpdateTextBlock(txtSetupDefrostTime, data[16] + "분");

            value = ReadInt16(data, 17) * 0.1;
            UpdateTextBlock(txtSetupBrineTemper, value + "℃");

            UpdateTextBlock(txtSetupBrineTemperDeviation, (data[20] * 0.1) + "℃");

            // Zero in either post-defrost delay shows the "unused" resource text. The matching
            // click handlers test recent_data[9] and recent_data[10], which are words 9 and 10,
            // the same as data[22] and data[24].
            if (data[22] == 0)
                UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, data[22] + Res2Str("sec"));

            if (data[24] == 0)
                UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, data[24] + Res2Str("sec"));

            // The low and high temperature limits are unsigned tenths rounded to one decimal.
            // Exactly 0 means the limit is off and shows the "unused" text; for example, 250 is
            // shown as 25℃.
            value = Math.Round(ReadUInt16(data, 25) * 0.1, 1);
            if (value == 0.0)
                UpdateTextBlock(txtSetupLowTemper, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupLowTemper, value + "℃");

            value = Math.Round(ReadUInt16(data, 27) * 0.1, 1);
            if (value == 0.0)
                UpdateTextBlock(txtSetupHighTemper, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHighTemper, value + "℃");

            // Each of these fields is a 0/1 switch. Zero selects the first option and any other
            // value selects the second, the same order as the list items built by the matching
            // click handlers.
            UpdateTextBlock(txtSetupDefrostType, data[30] == 0 ? Res2Str("natural") : Res2Str("hotgas"));
            UpdateTextBlock(txtSetupAirBlowType, data[32] == 0 ? Res2Str("manual") : Res2Str("auto"));

            // A zero pump-down time is shown as "LP" instead of seconds, matching the special text
            // passed by btnSetupPumpDown_Click.
            if (data[34] == 0)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else
                UpdateTextBlock(txtSetupPumpDown, data[34] + Res2Str("sec"));

            // Calibration offsets are low bytes cast to sbyte, so values above 127 are negative.
            // For example, 0xF6 becomes -10 and is shown as -1℃.
            UpdateTextBlock(txtSetupCalTemper, ((sbyte)data[36] * 0.1) + "℃");
            UpdateTextBlock(txtSetupCalHumid, ((sbyte)data[38] * 0.1) + "%");
            UpdateTextBlock(txtSetupCalBrineTemper, ((sbyte)data[40] * 0.1) + "℃");

            UpdateTextBlock(txtSetupBrinePumpPreRun, ReadUInt16(data, 41) + Res2Str("sec"));

            // Zero is shown as "상시" instead of 0 sec. btnSetupBrinePumpStopDelay_Click passes the
            // same text and tests recent_data[20], which is word 20, the same word read from
            // data[43..44].
            usValue = ReadUInt16(data, 43);
            if (usValue == 0)
                UpdateTextBlock(txtSetupBrinePumpStopDelay, "상시");
            else
                UpdateTextBlock(txtSetupBrinePumpStopDelay, usValue + Res2Str("sec"));

            UpdateTextBlock(txtSetupCompDelay, data[48] + Res2Str("used"));

            // Each contact setting is shown as one of two Res2Str texts: zero gives "a_cp" and any
            // other value gives "b_cp". The remote byte data[64] is also passed to
            // SetLEDForRemoteStop4 below.
            UpdateTextBlock(txtCPFan, data[50] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
            UpdateTextBlock(txtCPComp, data[52] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
            UpdateTextBlock(txtCPLP, data[54] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
            UpdateTextBlock(txtCPHP, data[56] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
            UpdateTextBlock(txtCPWF, data[58] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
            UpdateTextBlock(txtCPBPump, data[60] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
            UpdateTextBlock(txtCPCPump, data[62] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));
            UpdateTextBlock(txtCPRemote, data[64] == 0 ? Res2Str("a_cp") : Res2Str("b_cp"));

            UpdateTextBlock(txtSetupFanWarningTime, data[66] + Res2Str("used"));
            UpdateTextBlock(txtSetupCompWarningTime, data[68] + Res2Str("used"));
            UpdateTextBlock(txtSetupLPWarningTime, data[70] + Res2Str("used"));
            UpdateTextBlock(txtSetupHPWarningTime, data[72] + Res2Str("used"));
            UpdateTextBlock(txtSetupWFWarningTime, data[74] + Res2Str("used"));
            UpdateTextBlock(txtSetupBPumpWarningTime, data[76] + Res2Str("used"));
            UpdateTextBlock(txtSetupCPumpWarningTime, data[78] + Res2Str("used"));
            UpdateTextBlock(txtSetupRemoteWarningTime, data[80] + Res2Str("used"));

            // data[84] and data[86] enable the material and discharge sensors. They control the
            // text shown here, the chart bits in bShowValues, and whether a current reading is
            // decoded further down. The first assignment uses = rather than |= because bShowValues
            // is still zero at this point.
            UpdateTextBlock(txtSetupUseMaterialTemper, data[84] == 0 ? "사용안함" : Res2Str("used"));
            if (data[84] > 0)
                bShowValues = 0x01;

            UpdateTextBlock(txtSetupUseDischargeTemper, data[86] == 0 ? "사용안함" : Res2Str("used"));
            if (data[86] > 0)
                bShowValues |= 0x02;

            UpdateTextBlock(txtSetupCalMaterialTemper, String.Format("{0:F1}℃", (sbyte)data[88] * 0.1));
            UpdateTextBlock(txtSetupCalDischargeTemper, String.Format("{0:F1}℃", (sbyte)data[90] * 0.1));

            // data[96] is the system status byte. Bit 1 drives the power button. Bit 2 drives both
            // the forced-defrost button and the defrost LED, and it also selects the countdown
            // text further down.
            SetImagePowerButton(imgPower, data[96], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[96], 2);

            SetLEDForSystem(data[96], 2, imgSystemDefrost);
            SetLEDForSystem(data[96], 4, imgSystemFan);
            SetLEDForSystem(data[96], 8, imgSystemCPump);
            SetLEDForSystem(data[96], 16, imgSystemHeatSV);
            SetLEDForSystem(data[96], 32, imgSystemBPump);
            SetLEDForSystem(data[96], 64, imgSystemHumi);
            SetLEDForSystem(data[96], 128, imgSystemDefrostHotGas);

            // Warning bits are split across two bytes: data[98] holds the first eight warnings and
            // data[97] the next eight, from high temperature through the discharge sensor.
            SetLEDForWarning(data[98], 1, imgWarnFan);
            SetLEDForWarning(data[98], 2, imgWarnComp);
            SetLEDForWarning(data[98], 4, imgWarnLP);
            SetLEDForWarning(data[98], 8, imgWarnHP);
            SetLEDForWarning(data[98], 16, imgWarnWaterCirculation);
            SetLEDForWarning(data[98], 32, imgWarnBrinePump);
            SetLEDForWarning(data[98], 64, imgWarnCirculationPump);
            SetLEDForWarning(data[98], 128, imgWarnLowTemper);

            SetLEDForWarning(data[97], 1, imgWarnHighTemper);
            SetLEDForWarning(data[97], 2, imgWarnLPUnstable);
            SetLEDForWarning(data[97], 4, imgWarnIndoorTHSensor);
            SetLEDForWarning(data[97], 8, imgWarnBrineSensor);
            SetLEDForWarning(data[97], 16, imgWarnIndoorTemperSensor);
            SetLEDForWarning(data[97], 32, imgWarnIndoorHumiSensor);
            SetLEDForWarning(data[97], 64, imgWarnMaterialTemperSensor);
            SetLEDForWarning(data[97], 128, imgWarnDischargeTemperSensor);

            // data[100] holds the output bits. The same byte also drives the animation parts
            // below, so each LED and its animated part always agree.
            SetLEDForSystem(data[100], 1, imgOutputFan);
            SetLEDForSystem(data[100], 2, imgOutputSV);
            SetLEDForSystem(data[100], 4, imgOutputCoolingSV);
            SetLEDForSystem(data[100], 8, imgOutputHeatingSV);
            SetLEDForSystem(data[100], 16, imgOutputComp);
            SetLEDForSystem(data[100], 32, imgOutputBPump);
            SetLEDForSystem(data[100], 64, imgOutputCPump);
            SetLEDForSystem(data[100], 128, imgOutputHumi);

            // The remote-stop LED is set from bit 128 of data[102] together with the remote
            // contact byte data[64], bit 1.
            SetLEDForRemoteStop4(data[102], 128, data[64], 1, imgSystemRemoteStop);

            // The current temperature and brine temperature are signed tenths, while humidity is
            // read as unsigned tenths.
            valueTemper = ReadInt16(data, 103) * 0.1;
            UpdateTextBlock(curTemper, valueTemper + "℃");

            valueHumid = ReadUInt16(data, 105) * 0.1;
            UpdateTextBlock(curHumid, valueHumid + "%");

            valueBrineTemper = ReadInt16(data, 107) * 0.1;
            UpdateTextBlock(curBrineTemper, valueBrineTemper + "℃");

            // When the material sensor is off, no reading is decoded. The text shows "-" and the
            // chart value stays 0; that value is not plotted because bShowValues has no 0x01 bit.
            if (data[84] > 0)
            {
                valueMaterialTemper = ReadInt16(data, 117) * 0.1;
                UpdateTextBlock(curMaterialTemper, valueMaterialTemper + "℃");
            }
            else
            {
                UpdateTextBlock(curMaterialTemper, "-");
            }

            if (data[86] > 0)
            {
                valueDischargeTemper = ReadInt16(data, 119) * 0.1;
                UpdateTextBlock(curDischargeTemper, valueDischargeTemper + "℃");
            }
            else
            {
                UpdateTextBlock(curDischargeTemper, "-");
            }

            // Bit 0x02 of the status byte at index 96 (the defrost bit) picks the text. When it is set,
            // the countdown to the end of defrost is shown; otherwise the time left until defrost
            // starts, in hours and two-digit minutes.
            if ((data[96] & 0x02) > 0)
                UpdateTextBlock(txtDefrostTime, String.Format("{0}분 후 제상 종료", data[114]));
            else
                UpdateTextBlock(txtDefrostTime, String.Format("{0}시간 {1:D2}분 후 제상 시작", data[110], data[112]));

            // Bit 0x02 of data[100] is the same bit that lights imgOutputSV, and it animates the
            // part named "SV3".
            if ((data[100] & 0x02) > 0)
                UpdateAnimation(ani, "SV3", true);
            else
                UpdateAnimation(ani, "SV3", false);

            //SV1 => Cool SV
            if ((data[100] & 0x04) > 0)
                UpdateAnimation(ani, "SV1", true);
            else
                UpdateAnimation(ani, "SV1", false);

            // Bit 0x08 of data[100] is the same bit that lights imgOutputHeatingSV, and it
            // animates the part named "SV4".
            if ((data[100] & 0x08) > 0)
                UpdateAnimation(ani, "SV4", true);
            else
                UpdateAnimation(ani, "SV4", false);

            //COMP
            if ((data[100] & 0x10) > 0)
                UpdateAnimation(ani, "Comp", true);
            else
                UpdateAnimation(ani, "Comp", false);

            //Pump2 => Brine Pump
            if ((data[100] & 0x20) > 0)
                UpdateAnimation(ani, "Pump2", true);
            else
                UpdateAnimation(ani, "Pump2", false);

            //Pump1 => C-Pump
            if ((data[100] & 0x40) > 0)
                UpdateAnimation(ani, "Pump1", true);
            else
                UpdateAnimation(ani, "Pump1", false);

            // Hands all five readings to the chart together with the sensor bits. The chart update
            // runs later on the plotter's dispatcher, so this method does not wait for it.
            UpdateRealtimeGraph(valueTemper,
                valueHumid,
                valueBrineTemper,
                valueMaterialTemper,
                valueDischargeTemper,
                bShowValues);
        }

        /// <summary>
        /// The signature matches UpdateRealtimeGraphCall so that Dispatcher.BeginInvoke can pass
        /// the six arguments through to it.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1,
            double value2,
            double value3,
            double value4,
            double value5,
            byte bShowValues);

        /// <summary>
        /// Queues the update with BeginInvoke instead of calling it directly. The bound
        /// ObservableCollections are then changed on the thread that owns the plotter, and the
        /// caller returns without waiting.
        /// </summary>
        void UpdateRealtimeGraph(double value1, 
            double value2, 
            double value3,
            double value4,
            double value5,
            byte bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(
            new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, bShowValues);
        }

        /// <summary>
        /// The timestamp is taken once and shared by every point added in this call, so the five
        /// series line up on the date axis.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, byte bShowValues)
        {
            DateTime dt = DateTime.Now;

            try
            {
                // Removes points older than RealtimeGraphWidth minutes from the front of the list;
                // a width of 10 keeps 600 seconds. The loop stops at the first point still inside
                // the window, which relies on dates being stored in increasing order. Each of the
                // five lists is trimmed the same way.
                while (rtgraph_col1.Count > 0)
                {
                    if ((DateTime.Now - rtgraph_col1[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        rtgraph_col1.RemoveAt(0);
                        continue;
                    }
                    break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    if ((DateTime.Now - rtgraph_col2[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        rtgraph_col2.RemoveAt(0);
                        continue;
                    }
                    break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    if ((DateTime.Now - rtgraph_col3[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        rtgraph_col3.RemoveAt(0);
                        continue;
                    }
                    break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    if ((DateTime.Now - rtgraph_col4[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        rtgraph_col4.RemoveAt(0);
                        continue;
                    }
                    break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    if ((DateTime.Now - rtgraph_col5[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        rtgraph_col5.RemoveAt(0);
                        continue;
                    }
                    break;
                }

                // If the newest point in series 1 is not older than dt, the call returns before
                // adding anything, so every series keeps strictly increasing dates. Only series 1
                // is checked, because it receives a point on every successful call.
                if (rtgraph_col1.Count > 0)
                {
                    if (dt <= rtgraph_col1[rtgraph_col1.Count - 1].Date) return;
                }

                // Series 1 to 3 always get a point. Series 4 and 5 get one only when their sensor
                // bit is set, so gaps appear there while a sensor is off.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = dt, Rate = value3 });

                if ((bShowValues & (0x01)) > 0)
                {
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = dt, Rate = value4 });
                }

                if((bShowValues & (0x02)) > 0)
                {
                    rtgraph_col5.Add(new RealtimeGraphItem { Date = dt, Rate = value5 });
                }
            }
            catch (Exception ex)
            {
                // Any failure while trimming or adding is logged with its message and stack trace,
                // and the rest of that update is dropped.
                Util.Logging.PrintLog("DV_UC2013T_BH::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Each warning-time handler passes its own parameter id with a scale of 1 and a range of 1
        /// to 240 seconds. The setup helper is handed the text currently shown, which UpdateUI
        /// built from the matching byte.
        /// </summary>
        private void btnSetupFanWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("FAN 경보시간", txtSetupFanWarningTime.Text, Res2Str("sec"), (ushort)ECompresserParameters.WARNING_FAN, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupCompWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("COMP 경보시간", txtSetupCompWarningTime.Text, Res2Str("sec"), (ushort)ECompresserParameters.WARNING_COMP, 1, "범위:1~240초", 1, 240);
        }
        
        private void btnSetupLPWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("LP 경보시간", txtSetupLPWarningTime.Text, Res2Str("sec"), (ushort)ECompresserParameters.WARNING_LP, 1, "범위:1~240초", 1, 240);
        }
        
        private void btnSetupHPWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("HP 경보시간", txtSetupHPWarningTime.Text, Res2Str("sec"), (ushort)ECompresserParameters.WARNING_HP, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupBPumpWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("B-Pump 경보시간", txtSetupBPumpWarningTime.Text, Res2Str("sec"), (ushort)ECompresserParameters.WARNING_BRINE_PUMP, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupCPumpWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("C-Pump 경보시간", txtSetupCPumpWarningTime.Text, Res2Str("sec"), (ushort)ECompresserParameters.WARNING_CIRCULATION_PUMP, 1, "범위:1~240초", 1, 240);
        }
        
        private void btnSetupWFWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("WF 경보시간", txtSetupWFWarningTime.Text, Res2Str("sec"), (ushort)ECompresserParameters.WARNING_WF, 1, "범위:1~240초", 1, 240);
        }

        private void btnSetupRemoteWarningTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("remote_alarm"), txtSetupRemoteWarningTime.Text, Res2Str("sec"), (ushort)ECompresserParameters.WARNING_REMOTE_STOP, 1, "범위:1~240초", 1, 240);
        }

        /// <summary>
        /// A scale of 10 matches the 0.1 factor UpdateUI uses when showing this value. For example,
        /// a set temperature of 23.5 corresponds to a stored 235, within the range -20.0 to 80.0.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)ECompresserParameters.SETUP_TEMPER, 10, "범위:-20.0~80.0℃", -20.0, 80.0);
        }

        private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumidity.Text, "%", (ushort)ECompresserParameters.SETUP_HUMI, 10, "범위:5.0~90.0%", 5.0, 90.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", (ushort)ECompresserParameters.COOLING_DEV, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", (ushort)ECompresserParameters.HEATING_DEV, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidDeviation.Text, "%", (ushort)ECompresserParameters.HUMIDIFI_DEV, 10, "범위:0.2~9.9%", 0.2, 9.9);
        }
        
        private void btnSetupBrineTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("브라인설정온도", txtSetupBrineTemper.Text, "℃", (ushort)ECompresserParameters.SETUP_BRINE_TEMPER, 10, "범위:-20.0~20.0℃", -20.0, 20.0);
        }

        /// <summary>
        /// The single-matched-value helper also receives the special text "제상없음" and whether
        /// recent_data[5] is zero. These mirror the case where UpdateUI shows that text for a zero
        /// defrost cycle.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)ECompresserParameters.DEFROST_CYCLE, 1,  "범위:1~24시간", 1, 24, false, 0.0, "제상없음", controller.recent_data[5] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // The defrost time is whole minutes, 1 to 59, with a scale of 1 because UpdateUI shows
            // data[16] unscaled.
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)ECompresserParameters.DEFROST_TIME, 1, "범위:1~59분", 1, 59);
        }

        private void btnSetupBrineTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("브라인온도편차", txtSetupBrineTemperDeviation.Text, "℃", (ushort)ECompresserParameters.BRINE_TEMPER_DEV, 10, "범위:0.2~9.9℃", 0.2, 9.9);
        }

        /// <summary>
        /// The special text and the zero test on recent_data[9] match the "unused" display UpdateUI
        /// chooses when data[22] is zero.
        /// </summary>
        private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("sec"), (ushort)ECompresserParameters.AB_DELAY_AFTER_DEF, 1, "범위:1~250초", 1, 250, false, 0.0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        private void btnSetupPumpDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("제상후 펌프지연", txtSetupPumpDelayAfterDefrosting.Text, Res2Str("sec"), (ushort)ECompresserParameters.P_DELAY_AFTER_DEF, 1, "범위:1~250초", 1, 250, false, 0.0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // The low-limit range starts at 0.1 because 0 is reserved for the "unused" state
            // tested through recent_data[11]. This handler passes true where the post-defrost
            // delay handlers pass false.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)ECompresserParameters.SETUP_LOW_TEMPER, 10, "범위:0.1~80.0℃", 0.1, 80.0, true, 0.0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the low limit, using word 12 (recent_data[12]) and the
            // high-temperature parameter id.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHighTemper.Text, "℃", (ushort)ECompresserParameters.SETUP_HIGH_TEMPER, 10, "범위:0.1~80.0℃", 0.1, 80.0, true, 0.0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        /// <summary>
        /// The list values 0 and 1 pair with the natural and hot-gas texts in the order UpdateUI
        /// shows them for data[30]. The current choice comes from recent_data[13], which is word
        /// 13, the same word as data[30].
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("natural"));
            lvi.Add(1, Res2Str("hotgas"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[13], (ushort)ECompresserParameters.DEFROST_TYPE, true, lvi);
        }

        /// <summary>
        /// Pairs 0 and 1 with manual and auto, and reads the current choice from recent_data[14],
        /// the word shown from data[32].
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));

            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[14], (ushort)ECompresserParameters.AIRBLOW_TYPE, true, lvi);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // "LP" is the text UpdateUI shows when data[34] is zero, and recent_data[15] is the
            // same word, so the helper can recognise that state.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)ECompresserParameters.PUMPDOWN, 1, "범위:1~250초", 1, 250, true, 0.0, "LP", controller.recent_data[15] == 0);
        }

        private void btnSetupCalTemper_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets use a scale of 10 and a range of -9.9 to 9.9. This matches the
            // signed tenths UpdateUI reads from single bytes; -9.9 is stored as -99.
            ParameterSetupControllerValue("실내온도보정", txtSetupCalTemper.Text, "℃", (ushort)ECompresserParameters.SETUP_CAL_TEMPER, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupCalHumid_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("실내습도보정", txtSetupCalHumid.Text, "%", (ushort)ECompresserParameters.SETUP_HUMI_CAL, 10, "범위:-9.9~9.9%", -9.9, 9.9);
        }

        private void btnSetupCalBrineTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("브라인온도보정", txtSetupCalBrineTemper.Text, "℃", (ushort)ECompresserParameters.BRINE_TEMPER_CAL, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupBrinePumpPreRun_Click(object sender, RoutedEventArgs e)
        {
            // The pre-run time allows 0 to 300 seconds with a scale of 1. It is shown from the
            // unsigned word at data[41..42].
            ParameterSetupControllerValue("브라인펌프 선행운전", txtSetupBrinePumpPreRun.Text, Res2Str("sec"), (ushort)ECompresserParameters.PRERUN_TIME, 1, "범위:0~300초", 0, 300);
        }

        private void btnSetupBrinePumpStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // "상시" and the zero test on recent_data[20] mirror the UpdateUI case where the
            // stop-delay word is zero. The range therefore starts at 1 second.
            SetupControllerValue_SingleMatchedValue("브라인펌프 정지지연", txtSetupBrinePumpStopDelay.Text, Res2Str("sec"), (ushort)ECompresserParameters.P_DELAY_STOP, 1, "범위:1~300초", 1, 300, true, 0.0, "상시", controller.recent_data[20] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // Allows 0 to 250 seconds, with no special text for zero, unlike the delays handled
            // through the single-matched-value helper.
            ParameterSetupControllerValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), (ushort)ECompresserParameters.COMP_DELAY, 1, "범위:0~250초", 0, 250);
        }

        private void btnSetupCalMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("품온온도 보정", txtSetupCalMaterialTemper.Text, "℃", (ushort)ECompresserParameters.MATERIAL_TEMPER_CAL, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupCalDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도 보정", txtSetupCalDischargeTemper.Text, "℃", (ushort)ECompresserParameters.DISCHARGE_TEMPER_CAL, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// The sensor switch offers 0 for unused and 1 for used. recent_data[40] is word 40, the
        /// byte data[84] that UpdateUI uses to decide whether material readings are shown and
        /// plotted.
        /// </summary>
        private void btnSetupUseMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue("품온센서 사용", controller.recent_data[40], (ushort)ECompresserParameters.MATERIAL_TEMPER_SENSOR, true, lvi);
        }

        /// <summary>
        /// recent_data[41] is word 41, the byte data[86] that gates the discharge reading and chart
        /// series 5 in UpdateUI.
        /// </summary>
        private void btnSetupUseDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));

            SetupControllerListValue("토출센서 사용", controller.recent_data[41], (ushort)ECompresserParameters.DISCHARGE_TEMPER_SENSOR, true, lvi);
        }

        /// <summary>
        /// Needs a controller because it reads the current status word recent_data[46], which is
        /// word 46, the byte data[96] that holds the power bit 1. It passes that word with
        /// IN_COMMAND and bit 1 to the power helper.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangePowerValue((ushort)ECommonParameters.IN_COMMAND, (ushort)controller.recent_data[46], 1);
        }

        /// <summary>
        /// Reads the same status word as the power handler and hands it to the defrost helper with
        /// IN_COMMAND and a 1.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            SetupChangeDefrostValue((ushort)ECommonParameters.IN_COMMAND, (ushort)controller.recent_data[46], 1);
        }

        /// <summary>
        /// Stops the animation, passes zero values and zero masks to the button and LED helpers,
        /// and sets the current readings, set values, contact texts and warning times to empty
        /// strings. This leaves the view blank until the next UpdateUI call.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);

            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemCPump);
            SetLEDForSystem(0, 0, imgSystemHeatSV);
            SetLEDForSystem(0, 0, imgSystemBPump);
            SetLEDForSystem(0, 0, imgSystemHumi);
            SetLEDForSystem(0, 0, imgSystemDefrostHotGas);

            SetLEDForWarning(0, 0, imgWarnFan);
            SetLEDForWarning(0, 0, imgWarnComp);
            SetLEDForWarning(0, 0, imgWarnLP);
            SetLEDForWarning(0, 0, imgWarnHP);
            SetLEDForWarning(0, 0, imgWarnWaterCirculation);
            SetLEDForWarning(0, 0, imgWarnBrinePump);
            SetLEDForWarning(0, 0, imgWarnCirculationPump);
            SetLEDForWarning(0, 0, imgWarnLowTemper);
            SetLEDForWarning(0, 0, imgWarnHighTemper);
            SetLEDForWarning(0, 0, imgWarnLPUnstable);
            SetLEDForWarning(0, 0, imgWarnIndoorTHSensor);
            SetLEDForWarning(0, 0, imgWarnBrineSensor);
            SetLEDForWarning(0, 0, imgWarnMaterialTemperSensor);
            SetLEDForWarning(0, 0, imgWarnDischargeTemperSensor);

            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputSV);
            SetLEDForSystem(0, 0, imgOutputCoolingSV);
            SetLEDForSystem(0, 0, imgOutputHeatingSV);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputBPump);
            SetLEDForSystem(0, 0, imgOutputCPump);
            SetLEDForSystem(0, 0, imgOutputHumi);

            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curBrineTemper, "");
            UpdateTextBlock(curMaterialTemper, "");
            UpdateTextBlock(curDischargeTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumidity, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupBrineTemper, "");
            UpdateTextBlock(txtSetupBrineTemperDeviation, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupPumpDelayAfterDefrosting, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupCalTemper, "");
            UpdateTextBlock(txtSetupCalHumid, "");
            UpdateTextBlock(txtSetupCalBrineTemper, "");
            UpdateTextBlock(txtSetupBrinePumpPreRun, "");
            UpdateTextBlock(txtSetupBrinePumpStopDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");

            UpdateTextBlock(txtCPFan, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPWF, "");
            UpdateTextBlock(txtCPBPump, "");
            UpdateTextBlock(txtCPCPump, "");
            UpdateTextBlock(txtCPRemote, "");

            UpdateTextBlock(txtSetupFanWarningTime, "");
            UpdateTextBlock(txtSetupCompWarningTime, "");
            UpdateTextBlock(txtSetupLPWarningTime, "");
            UpdateTextBlock(txtSetupHPWarningTime, "");
            UpdateTextBlock(txtSetupWFWarningTime, "");
            UpdateTextBlock(txtSetupBPumpWarningTime, "");
            UpdateTextBlock(txtSetupCPumpWarningTime, "");
            UpdateTextBlock(txtSetupRemoteWarningTime, "");
            UpdateTextBlock(txtSetupRemoteWarningTime, "");

            UpdateTextBlock(txtSetupCalMaterialTemper, "");
            UpdateTextBlock(txtSetupCalDischargeTemper, "");

            UpdateTextBlock(txtSetupUseMaterialTemper, "");
            UpdateTextBlock(txtSetupUseDischargeTemper, "");
        }

    }
}
