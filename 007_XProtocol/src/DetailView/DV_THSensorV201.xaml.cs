/*
 * Shows a temperature and humidity detail panel: the current readings, correction offsets, alarm
 * limits, alarm delays, status lamps and a rolling line graph of both readings. The constructor
 * builds the graph over two collections. Each raw frame passed to UpdateUI is decoded at fixed
 * byte offsets into text blocks and gauges, and lamps are set from a status byte. Delay settings
 * are read from the controller's additional_List, and a graph point is then queued. Graph points
 * are added on the plotter's dispatcher after points older than the configured width in minutes
 * are dropped. Button handlers pass each setting's range and marker values to setup helpers in the
 * base class.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Controls;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_THSensorV201.xaml에 대한 상호 작용 논리
    /// </summary>
    
    public partial class DV_THSensorV201 : BaseDetailView
    {
        /// <summary>
        /// Holds the temperature series points in time order. The first line graph reads from this
        /// same instance, and only UpdateRealtimeGraphCall changes it, on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Holds the humidity series, which gets a point each time the temperature series does,
        /// with the same timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        public DV_THSensorV201(Common.Controller ctrl, string controllerName)
        {
            // Runs first so that the named XAML elements used below exist.
            InitializeComponent();

            this.controller = ctrl;

            InitializeUI();

            UpdateTextBlock(this.txtDetailController, controllerName);

            // Index 0 colours the temperature line and index 1 the humidity line, matching the
            // order of the AddLineGraph calls.
            Color[] arline_color = new Color[] {
                Color.FromRgb(255, 161, 0),
                Color.FromRgb(75, 250, 6)
            };   

            // These collections are created before the data sources wrap them. The graph keeps
            // reading these instances, so they are never replaced, only added to and trimmed.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // 그래프 라인 추가
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), arline_color[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), arline_color[1], 2, Res2Str("humi")); 

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;   
        }

        /// <summary>
        /// Wraps a series as a plot source. X is the item's Date converted through the date axis,
        /// so points line up with the time scale, and Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);
            return source;
        }        

        public override void UpdateUI(byte[] data)
        {
            // Only null and empty frames are rejected here. The reads below go up to index 20, so
            // a frame needs at least 21 bytes.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] enptr = new byte[2];
            short sValue;
            ushort usValue;
            double value;
            double rt_value1 = 0;
            double rt_value2 = 0;

            // Temperature is a signed 16-bit value stored high byte first at offsets 3-4. Swapping
            // the bytes into enptr lets BitConverter read it on a little-endian host. For example,
            // 0x01,0x2C gives 300, shown as 30℃ after the 0.1 scale, and 0xFF,0x38 gives -200,
            // shown as -20℃.
            enptr[0] = data[4];
            enptr[1] = data[3];
            sValue = BitConverter.ToInt16(enptr, 0);
            value = (double)sValue * 0.1;
            rt_value1 = value;

            // 현재 온도 표시
            UpdateTextBlock(this.txtCurTemperMainPanel, value.ToString() + "℃");
            UpdateGaugeCall("Temperature", value);

            // Humidity is read unsigned from offsets 5-6 in the same byte order, so it is never
            // negative. For example, 0x02,0x58 gives 600, shown as 60%.
            enptr[0] = data[6];
            enptr[1] = data[5];
            usValue = BitConverter.ToUInt16(enptr, 0);
            value = (double)usValue * 0.1;
            rt_value2 = value;

            // 현재 습도 표시
            UpdateTextBlock(this.txtCurHumidMainPanel, value.ToString() + "%");
            UpdateGaugeCall("Humidity", value);

            // 온도 보정값 표시
            value = (double)(sbyte)data[8] * 0.1;
            // The correction above comes from a single signed byte at offset 8. The sbyte cast
            // makes 0xF6 read as -10, shown as -1℃. The humidity correction at offset 10 is read
            // the same way.
            UpdateTextBlock(this.txtSetupTempCorrection, value.ToString() + "℃");

            // 습도 보정값 표시
            value = (double)(sbyte)data[10] * 0.1;
            UpdateTextBlock(this.txtSetupHumidCorrection, value.ToString() + "%");

            // 온도 하한값 표시
            enptr[0] = data[12];
            enptr[1] = data[11];
            // The limits sit at offsets 11-18 in the same high-byte-first order. For both
            // temperature limits, the raw value -201 is shown as the unused text instead of
            // -20.1℃.
            sValue = BitConverter.ToInt16(enptr, 0);
            if (sValue == -201)
                UpdateTextBlock(this.txtSetupTempLower, Res2Str("unused"));
            else
            {
                value = (double)sValue * 0.1;
                UpdateTextBlock(this.txtSetupTempLower, value.ToString() + "℃");
            }            

            // 온도 상한값 표시
            enptr[0] = data[14];
            enptr[1] = data[13];
            sValue = BitConverter.ToInt16(enptr, 0);
            if (sValue == -201)
                UpdateTextBlock(this.txtSetupTempUpper, Res2Str("unused"));
            else
            {
                value = (double)sValue * 0.1;
                UpdateTextBlock(this.txtSetupTempUpper, value.ToString() + "℃");
            }

            // 습도 하한값 표시 0으로 설정하면 미사용
            enptr[0] = data[16];
            enptr[1] = data[15];
            // Humidity limits use a raw 0 as the unused marker rather than -201, so a limit of
            // exactly 0% is never shown as a number.
            sValue = BitConverter.ToInt16(enptr, 0);
            if (sValue == 0)
                UpdateTextBlock(this.txtSetupHumidLower, Res2Str("unused"));
            else
            {
                value = (double)sValue * 0.1;
                UpdateTextBlock(this.txtSetupHumidLower, value.ToString() + "%");
            }

            // 습도 상한값 표시 0으로 설정하면 미사용
            enptr[0] = data[18];
            enptr[1] = data[17];
            sValue = BitConverter.ToInt16(enptr, 0);
            if (sValue == 0)
                UpdateTextBlock(this.txtSetupHumidUpper, Res2Str("unused"));
            else
            {
                value = (double)sValue * 0.1;
                UpdateTextBlock(this.txtSetupHumidUpper, value.ToString() + "%");
            }

            // 상태 LED
            SetLEDForWarning(data[20], 0x01, this.imgWarnTemp);            // 온도 임계치 초과
            // Bits 0x01, 0x02, 0x40 and 0x80 of the status byte at offset 20 always come from the
            // frame, whatever the extra settings hold.
            SetLEDForWarning(data[20], 0x02, this.imgWarnHumid);           // 습도 임계치 초과            
            SetLEDForWarning(data[20], 0x40, this.imgWarnSubTemperSensor); // 보조 온도 센서 접속 이상
            SetLEDForWarning(data[20], 0x80, this.imgWarnSensorDamaged);   // 온습도 센서 파손   

            // When the controller's extra settings contain MadeWarning, that value, parsed and
            // cast to a byte, supplies bits 0x04 to 0x20 for the four limit lamps in place of the
            // frame's status byte. Otherwise those bits come from offset 20.
            byte madewarn = 0;
            if (controller.additional_List.ContainsKey("MadeWarning"))
            {
                madewarn = (byte)int.Parse(controller.additional_List["MadeWarning"].ToString());
                SetLEDForWarning(madewarn, 0x04, this.imgWarnLowTemp);         // 경보 온도 하한 알람 지연 감시
                SetLEDForWarning(madewarn, 0x08, this.imgWarnHighTemp);        // 경보 온도 상한 알람 지연 감시
                SetLEDForWarning(madewarn, 0x10, this.imgWarnLowHumid);        // 경보 습도 하한 알람 지연 감시
                SetLEDForWarning(madewarn, 0x20, this.imgWarnHighHumid);       // 경보 습도 상한 알람 지연 감시
            }
            else
            {
                SetLEDForWarning(data[20], 0x04, this.imgWarnLowTemp);         // 경보 온도 하한 알람 항시 감시
                SetLEDForWarning(data[20], 0x08, this.imgWarnHighTemp);        // 경보 온도 상한 알람 항시 감시
                SetLEDForWarning(data[20], 0x10, this.imgWarnLowHumid);        // 경보 습도 하한 알람 항시 감시
                SetLEDForWarning(data[20], 0x20, this.imgWarnHighHumid);       // 경보 습도 상한 알람 항시 감시
            }

            // Delays come from the controller's extra settings, not from the frame. A missing key
            // leaves its text block as it was, and a stored 0 shows the unused text. Any other
            // number is shown followed by the localized seconds suffix.
            if (controller.additional_List.Count > 0)
            {
                if (controller.additional_List.ContainsKey("Delay_Low_Temp"))
                {
                    value = Convert.ToDouble(controller.additional_List["Delay_Low_Temp"]);
                    if (value == 0)
                        UpdateTextBlock(txtSetupLowTemperDelay, Res2Str("unused"));
                    else
                        UpdateTextBlock(txtSetupLowTemperDelay, value.ToString() + Res2Str("sec"));
                }

                if (controller.additional_List.ContainsKey("Delay_High_Temp"))
                {
                    value = Convert.ToDouble(controller.additional_List["Delay_High_Temp"]);
                    if (value == 0)
                        UpdateTextBlock(txtSetupHighTemperDelay, Res2Str("unused"));
                    else
                        UpdateTextBlock(txtSetupHighTemperDelay, value.ToString() + Res2Str("sec"));
                }

                if (controller.additional_List.ContainsKey("Delay_Low_Humi"))
                {
                    value = Convert.ToDouble(controller.additional_List["Delay_Low_Humi"]);
                    if (value == 0)
                        UpdateTextBlock(txtSetupLowHumiDelay, Res2Str("unused"));
                    else
                        UpdateTextBlock(txtSetupLowHumiDelay, value.ToString() + Res2Str("sec"));
                }

                if (controller.additional_List.ContainsKey("Delay_High_Humi"))
                {
                    value = Convert.ToDouble(controller.additional_List["Delay_High_Humi"]);
                    if (value == 0)
                        UpdateTextBlock(txtSetupHighHumiDelay, Res2Str("unused"));
                    else
                        UpdateTextBlock(txtSetupHighHumiDelay, value.ToString() + Res2Str("sec"));
                }
            }

            // Passes the two decoded readings saved earlier, because value has since been
            // overwritten by later fields.
            UpdateRealtimeGraph(rt_value1, rt_value2);
        }
        
        public override void InitializeUI()
        {
            // Blanks the reading and setting text blocks, so the view shows nothing until the
            // first frame arrives.
            UpdateTextBlock(this.txtCurHumidMainPanel, "");
            UpdateTextBlock(this.txtCurTemperMainPanel, "");
            UpdateTextBlock(this.txtSetupLowTemperDelay, "");
            UpdateTextBlock(this.txtSetupHighTemperDelay, "");
            UpdateTextBlock(this.txtSetupLowHumiDelay, "");
            UpdateTextBlock(this.txtSetupHighHumiDelay, "");
            UpdateTextBlock(this.txtSetupHumidCorrection, "");
            UpdateTextBlock(this.txtSetupHumidLower, "");
            UpdateTextBlock(this.txtSetupHumidUpper, "");
            UpdateTextBlock(this.txtSetupTempCorrection, "");
            UpdateTextBlock(this.txtSetupTempLower, "");
            UpdateTextBlock(this.txtSetupTempUpper, "");
            
            // 상태 LED
            SetLEDForSystem(0, 0, this.imgWarnHighHumid);
            // Six of the lamps are reset here through SetLEDForSystem with zero arguments.
            SetLEDForSystem(0, 0, this.imgWarnHighTemp);
            SetLEDForSystem(0, 0, this.imgWarnHumid);
            SetLEDForSystem(0, 0, this.imgWarnLowHumid);
            SetLEDForSystem(0, 0, this.imgWarnLowTemp);
            SetLEDForSystem(0, 0, this.imgWarnTemp);            

            // The gauges start at -100 for temperature and 0 for humidity until a reading arrives.
            SetGauge(this.THSensor, "Temperature", -100);
            SetGauge(this.THSensor, "Humidity", 0);
        }

        private delegate void UpdateGaugeDelegate(string prop, double value);

        /// <summary>
        /// UpdateUI may run off the UI thread. In that case the gauge change is queued on the
        /// gauge's dispatcher without waiting; otherwise it is applied at once.
        /// </summary>
        private void UpdateGaugeCall(string prop, double value)
        {
            if (!this.THSensor.Dispatcher.CheckAccess())
                THSensor.Dispatcher.BeginInvoke(new UpdateGaugeDelegate(UpdateGauge), new object[] { prop, value });
            else
                UpdateGauge(prop, value);
        }

        private void UpdateGauge(string prop, double value)
        {
            THSensor.SetValue(prop, value);
        }        

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // The point is always queued asynchronously, even on the UI thread, so both series
            // collections are touched only on the plotter's dispatcher.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // One timestamp, taken up front, is shared by both series so that their points pair
            // up.
            DateTime dt = DateTime.Now;

            try
            {
                // Drops points from the front while they are older than RealtimeGraphWidth
                // minutes. Because the series is time-ordered, the scan stops at the first recent
                // point. With a width of 10, anything over 600 seconds old is removed.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];

                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];

                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                // If the newest temperature point is not older than dt, as when two frames get the
                // same timestamp, neither series gets a point. This keeps both series in step and
                // in time order.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= item.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });
            }
            catch (Exception e)
            {
                // Exceptions are logged with their stack trace and not rethrown.
                Logging.PrintLog("DV_THSensor::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }            
        }

        #region 설정 관련 함수

        //온도 보정값
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // The range text is only for display. The numeric limits -9.9 and 9.9 are passed
            // separately as the last two arguments.
            string desc = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            this.SetupControllerValue(Res2Str("temper_cal"), this.txtSetupTempCorrection.Text, "℃", 0x00CA, 10, desc, -9.9, 9.9);
        }

        //습도 보정값
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}:-9.9~9.9%", Res2Str("range"));
            this.SetupControllerValue(Res2Str("humi_cal"), this.txtSetupHumidCorrection.Text, "%", 0x00CB, 10, desc, -9.9, 9.9);
        }

        //온도 하한값
        private void btnSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));
            // Passes -201.0 paired with the unused text, the same number UpdateUI checks when it
            // shows a temperature limit as unused.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 0x00CC, 10, desc, -20.0, 90, false, -201.0, Res2Str("unused"));
        }

        //온도 상한값
        private void btnSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}:-20.0~90.0℃", Res2Str("range"));
            // Uses the same range and unused marker as the lower limit.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 0x00CD, 10, desc, -20.0, 90, false, -201.0, Res2Str("unused"));
        }

        //습도 하한값
        private void btnSetupHumidLower_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}:0~99.9%", Res2Str("range"));
            // Humidity limits pair 0.0 with the unused text, matching the zero check in UpdateUI.
            this.SetupControllerValue_SingleMatchedValue(sender, "%", 0x00CE, 10, desc, 0, 99.9, false, 0.0, Res2Str("unused"));
        }

        //습도 상한값
        private void btnSetupHumidUpper_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}:0~99.9%", Res2Str("range"));
            // Uses the same range and unused marker as the humidity lower limit.
            this.SetupControllerValue_SingleMatchedValue(sender, "%", 0x00CF, 10, desc, 0, 99.9, false, 0.0, Res2Str("unused"));
        }

        //온도 낮은 감지 지연 시간
        private void btnSetupLowTemperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Stores the delay in the controller's extra settings under Delay_Low_Temp, the key
            // UpdateUI reads back. The limits passed are 1 and 999, and 0.0 is paired with the
            // unused text as in UpdateUI's zero check.
            this.SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), "Delay_Low_Temp", 1, string.Format("{0}:0~999{1}", Res2Str("range"), Res2Str("sec")), 1, 999, false, 0.0, Res2Str("unused"));
        }

        //온도 높은 감지 지연 시간
        private void btnSetupHighTemperDelay_Click(object sender, RoutedEventArgs e)
        {
            // Works the same way as the low temperature delay, under the key Delay_High_Temp.
            this.SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), "Delay_High_Temp", 1, string.Format("{0}:0~999{1}", Res2Str("range"), Res2Str("sec")), 1, 999, false, 0.0, Res2Str("unused"));
        }

        //습도 낮은 감지 지연 시간
        private void btnSetupLowHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            // Works the same way as the low temperature delay, under the key Delay_Low_Humi.
            this.SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), "Delay_Low_Humi", 1, string.Format("{0}:0~999{1}", Res2Str("range"), Res2Str("sec")), 1, 999, false, 0.0, Res2Str("unused"));
        }

        //습도 높은 감지 지연 시간
        private void btnSetupHighHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            // Works the same way as the low temperature delay, under the key Delay_High_Humi.
            this.SetupChangeAdditionalInfo_SingleMatchedValue(sender, Res2Str("sec"), "Delay_High_Humi", 1, string.Format("{0}:0~999{1}", Res2Str("range"), Res2Str("sec")), 1, 999, false, 0.0, Res2Str("unused"));
        }

        #endregion
    }
}
