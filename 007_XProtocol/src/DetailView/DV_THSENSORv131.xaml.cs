/*
 * Detail view for a temperature/humidity sensor that shows live gauges and a rolling graph, plus
 * the sensor's correction and limit settings, warning LEDs and alarm delays, and lets the user
 * change them. UpdateUI decodes one frame: current values go to text blocks and gauges, settings
 * go to text blocks, and bit flags in one byte drive the LEDs. The four limit LEDs use a
 * MadeWarning entry in the controller's additional_List instead of the frame when one exists.
 * Delays come only from additional_List. The constructor sets controller before any UpdateUI call
 * needs it. Button handlers pass each setting, its display range and its numeric limits to
 * base-class setup helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Common;
using Util;
using HVACControlLibrary;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_THSensorV131.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_THSensorV131 : BaseDetailView
    {
        /// <summary>
        /// Temperature series for the first line graph; rtgraph_col2 holds humidity. Points are
        /// appended to both together with one shared timestamp, so the two normally stay paired.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Stores ctrl in the base controller field first, because UpdateUI later reads
        /// controller.additional_List. InitializeUI only touches text, LEDs and the gauge, so it
        /// does not need the graph collections that are created after it.
        /// </summary>
        public DV_THSensorV131(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            InitializeUI();
            UpdateTextBlock(txtDetailController, controllerName);

            // colors[0] goes to the temperature line and colors[1] to humidity, matching the order
            // of the AddLineGraph calls.
            Color[] colors = { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("humi"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

        }

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X values come from dateAxis converting each point's Date, so the horizontal axis is
            // time; Y is the stored reading.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Needs at least 21 bytes, since it reads indexes up to 20; null or empty input is ignored
        /// and nothing changes. Two-byte fields are stored high byte first. Each pair is copied
        /// reversed into b so that BitConverter, on a little-endian machine, reads the lower index
        /// as the high byte: data[3]=0xFF and data[4]=0x38 give -200, shown as -20℃.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] b = new byte[2];
            b[0] = data[4];
            b[1] = data[3];
            Int16 iv = BitConverter.ToInt16(b, 0);
            UInt16 uv;
            double v = (double)iv * 0.1;

            double curTemperature = v;
            UpdateTextBlock(txtCurTemperMainPanel, v.ToString() + "℃");
            UpdateGaugeCall("Temperature", v);


            // Humidity is read unsigned, so 0x03 and 0xE8 give 1000, shown as 100%.
            b[0] = data[6];
            b[1] = data[5];
            uv = BitConverter.ToUInt16(b, 0);
            v = (double)uv * 0.1;

            double curHumid = v;

            UpdateTextBlock(txtCurHumidMainPanel, v.ToString() + "%");
            UpdateGaugeCall("Humidity", v);

            // Each correction value is a single signed byte, so 0xF6 becomes -10 and is shown as
            // -1℃.
            v = (sbyte)data[8] * 0.1;
            UpdateTextBlock(txtSetupTempCorrection, v.ToString() + "℃");

            v = (sbyte)data[10] * 0.1;
            UpdateTextBlock(txtSetupHumidCorrection, v.ToString() + "%");

            // The lower and upper limits in bytes 11 to 18 are signed pairs, ordered like the
            // temperature field, so they can be negative.
            b[0] = data[12];
            b[1] = data[11];
            iv = BitConverter.ToInt16(b, 0);
            v = iv * 0.1;
            UpdateTextBlock(txtSetupTempLower, v.ToString() + "℃");

            b[0] = data[14];
            b[1] = data[13];
            iv = BitConverter.ToInt16(b, 0);
            v = iv * 0.1;
            UpdateTextBlock(txtSetupTempUpper, v.ToString() + "℃");


            b[0] = data[16];
            b[1] = data[15];
            iv = BitConverter.ToInt16(b, 0);
            v = iv * 0.1;
            UpdateTextBlock(txtSetupHumidLower, v.ToString() + "%");

            b[0] = data[18];
            b[1] = data[17];
            iv = BitConverter.ToInt16(b, 0);
            v = iv * 0.1;
            UpdateTextBlock(txtSetupHumidUpper, v.ToString() + "%");

            // Bits 1 and 2 of byte 20 drive the temperature and humidity warning LEDs. Each call
            // passes the status byte, one bit value and the image for that bit.
            SetLEDForWarning(data[20], 1, imgWarnTemp);
            SetLEDForWarning(data[20], 2, imgWarnHumid);

            byte v2 = 0;
            // A MadeWarning entry replaces byte 20 only for the four limit LEDs; it is parsed from
            // its string form and narrowed to a byte. Example: "12" is 4+8, so the low- and
            // high-temperature bits are set while the humidity bits are not.
            if (controller.additional_List.ContainsKey("MadeWarning"))
            {
                v2 = (byte)(int.Parse(controller.additional_List["MadeWarning"].ToString()));
                SetLEDForWarning(v2, 4, imgWarnLowTemp);
                SetLEDForWarning(v2, 8, imgWarnHighTemp);
                SetLEDForWarning(v2, 16, imgWarnLowHumid);
                SetLEDForWarning(v2, 32, imgWarnHighHumid);
            }
            else
            {
                // Without that entry, the same four bits come from the frame's byte 20.
                SetLEDForWarning(data[20], 4, imgWarnLowTemp);
                SetLEDForWarning(data[20], 8, imgWarnHighTemp);
                SetLEDForWarning(data[20], 16, imgWarnLowHumid);
                SetLEDForWarning(data[20], 32, imgWarnHighHumid);
            }

            // 추가정보에 Delay가 저장되어 있을 경우에만
            if (controller.additional_List.Count > 0)
            {
                // Delays are not in the frame, only in additional_List, under the same keys the
                // delay buttons pass to the base helper. A stored 0 shows the "unused" text and
                // any other number shows in seconds. If a key is missing, its text block keeps
                // whatever it showed before.
                if (controller.additional_List.ContainsKey("Delay_Low_Temp"))
                {
                    v = Convert.ToDouble(controller.additional_List["Delay_Low_Temp"]);
                    if (v == 0)
                        UpdateTextBlock(txtSetupLowTemperDelay, Res2Str("unused"));
                    else
                        UpdateTextBlock(txtSetupLowTemperDelay, v.ToString() + Res2Str("sec"));
                }
                if (controller.additional_List.ContainsKey("Delay_High_Temp"))
                {
                    v = Convert.ToDouble(controller.additional_List["Delay_High_Temp"]);

                    if (v == 0)
                        UpdateTextBlock(txtSetupHighTemperDelay, Res2Str("unused"));
                    else
                        UpdateTextBlock(txtSetupHighTemperDelay, v.ToString() + Res2Str("sec"));
                }
                if (controller.additional_List.ContainsKey("Delay_Low_Humi"))
                {
                    v = Convert.ToDouble(controller.additional_List["Delay_Low_Humi"]);
                    if (v == 0)
                        UpdateTextBlock(txtSetupLowHumiDelay, Res2Str("unused"));
                    else
                        UpdateTextBlock(txtSetupLowHumiDelay, v.ToString() + Res2Str("sec"));
                }
                if (controller.additional_List.ContainsKey("Delay_High_Humi"))
                {
                    v = Convert.ToDouble(controller.additional_List["Delay_High_Humi"]);
                    if (v == 0)
                        UpdateTextBlock(txtSetupHighHumiDelay, Res2Str("unused"));
                    else
                        UpdateTextBlock(txtSetupHighHumiDelay, v.ToString() + Res2Str("sec"));
                }
            }
            // The graph gets only the current temperature and humidity, queued after all the text
            // updates.
            UpdateRealtimeGraph(curTemperature, curHumid);
        }

        /// <summary>
        /// Refreswh 버튼을 누르면 접근할 수 있는 함수
        /// </summary>
        public override void InitializeUI()
        {
            // Clears every text block to empty, resets each LED with SetLEDForSystem(0, 0, ...),
            // then sets the gauge to temperature -100 and humidity 0. The graph collections are
            // left as they are.
            UpdateTextBlock(txtCurHumidMainPanel, "");
            UpdateTextBlock(txtCurTemperMainPanel, "");

            // 추가정보            
            UpdateTextBlock(txtSetupLowTemperDelay, "");
            UpdateTextBlock(txtSetupHighTemperDelay, "");
            UpdateTextBlock(txtSetupLowHumiDelay, "");
            UpdateTextBlock(txtSetupHighHumiDelay, "");

            // 설정값 - 보정            
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupHumidLower, "");
            UpdateTextBlock(txtSetupHumidUpper, "");
            UpdateTextBlock(txtSetupTempCorrection, "");
            UpdateTextBlock(txtSetupTempLower, "");
            UpdateTextBlock(txtSetupTempUpper, "");

            // 경고표시
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnHumid);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnTemp);

            SetGauge(THSensor, "Temperature", -100);
            SetGauge(THSensor, "Humidity", 0);
        }

        /// <summary>
        /// UI쓰레드로 TH값을 업데이트 하도록 한다.
        /// </summary>
        /// <param name="prop">Speed, Temperature, Humidity</param>
        /// <param name="value">업데이트할 값</param>
        private void UpdateGaugeCall(string prop, double value)
        {
            // Runs UpdateGauge at once on the gauge's thread. From other threads it is queued with
            // BeginInvoke, and this call returns without waiting.
            if (THSensor.Dispatcher.CheckAccess())
                UpdateGauge(prop, value);
            else
                THSensor.Dispatcher.BeginInvoke(new UpdateGaugeDelegate(UpdateGauge), new object[] { prop, value });

        }
        private delegate void UpdateGaugeDelegate(string prop, double value);
        private void UpdateGauge(string prop, double value)
        {
            THSensor.SetValue(prop, value);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // Always queued, even from the UI thread, so every change to the two collections runs
            // on the plotter's dispatcher thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime dt = DateTime.Now;
            try
            {
                // Drops the oldest points while they are older than the window. Elapsed seconds
                // are compared with RealtimeGraphWidth × 60, so the width is in minutes: with 5
                // the window is 300 s, and a point 301 s old is removed. Scanning stops at the
                // first point still inside, since points are appended in time order.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem gi = rtgraph_col1[0];
                        if ((DateTime.Now - gi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trim for humidity, whose points carry the same timestamps as the
                // temperature points.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem gi = rtgraph_col2[0];
                        if ((DateTime.Now - gi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only the temperature series' last point is checked. If the clock has not moved
                // past it, both new points are skipped, which keeps X values increasing and the
                // two series paired.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem gi = rtgraph_col1[rtgraph_col1.Count - 1];
                    // 값이 들어온 시간이 밀리세컨도 같다면 저장을 하지 않는 코드
                    if (dt <= gi.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_THSensor::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            // Corrections go through the overload that takes a title and the current text. The
            // label shows -9.9 to 9.9, and the same numbers are passed as the limits.
            SetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", 202, 10, range, -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {

            string range = string.Format("{0}:-9.9~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 203, 10, range, -9.9, 9.9);

        }

        private void btnSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));
            // Limit buttons use the overload that takes the sender instead of a title and text.
            // Temperature limits span -20.0 to 90.0.
            SetupControllerValue(sender, "℃", 204, 10, range, -20.0, 90.0);
        }

        private void btnSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {

            string range = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 205, 10, range, -20.0, 90.0);

        }

        private void btnSetupHumidLower_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~99.9%", Res2Str("range"));
            // Humidity limits span 0 to 99.9.
            SetupControllerValue(sender, "%", 206, 10, range, 0, 99.9);

        }

        private void btnSetupHumidUpper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~99.9%", Res2Str("range"));
            SetupControllerValue(sender, "%", 207, 10, range, 0, 99.9);
        }

        private void btnSetupLowTemperDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~999{1}", Res2Str("range"), Res2Str("sec"));
            // Delay buttons give the base helper the additional_List key that UpdateUI reads back,
            // the "sec" unit and the "unused" text.
            SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), "Delay_Low_Temp", 1, range, 1, 999, false, 0, Res2Str("unused"));
        }
        private void btnSetupHighTemperDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), "Delay_High_Temp", 1, range, 1, 999, false, 0, Res2Str("unused"));
        }
        private void btnSetupLowHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), "Delay_Low_Humi", 1, range, 1, 999, false, 0, Res2Str("unused"));
        }
        private void btnSetupHighHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~999{1}", Res2Str("range"), Res2Str("sec"));
            SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), "Delay_High_Humi", 1, range, 1, 999, false, 0, Res2Str("unused"));
        }
    }
}
