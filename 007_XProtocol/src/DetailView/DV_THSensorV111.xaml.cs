/*
 * Shows the live state and setpoints of a temperature/humidity sensor controller, and lets the
 * user change the setpoints. UpdateUI decodes each received byte frame into text blocks, a gauge,
 * six warning LEDs and two time series that are plotted in real time. UpdateUI may run off the UI
 * thread, so gauge updates go through the gauge's dispatcher and graph updates are always queued
 * on the plotter's dispatcher. The two point collections are the shared state: they are filled
 * together with one timestamp per sample and trimmed by age. The click handlers pass register
 * numbers, limits and "unused" markers to base-class setup helpers.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Util;
using XControls;

namespace XProtocol.DetailView
{
	/// <summary>
	/// 온습도센서 V1.1.0
	/// </summary>
	public partial class DV_THSensorV111 : BaseDetailView
	{
        #region 실시간 데이터
        /// <summary>
        /// Temperature points for the first line graph; rtgraph_col2 holds the humidity points.
        /// Both are appended together, so they hold the same timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        #endregion

        /// <summary>
        /// Typed delegates let Dispatcher.BeginInvoke carry the arguments across to the UI thread.
        /// </summary>
        private delegate void UpdateGaugeDelegate(string prop, double value);
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

		public DV_THSensorV111(Controller ctrl, string controllerName)
		{
			// InitializeComponent must run first because InitializeUI and the plotter setup below
			// use elements created from the XAML.
			this.InitializeComponent();

			#region 제어기 변수 설정
			this.controller = ctrl;
			#endregion

			#region UI 초기화
			InitializeUI();
			#endregion

			#region 메인 타이틀 텍스트 지정
			UpdateTextBlock(txtDetailController, controllerName);
            #endregion

            #region 차트 그리기 정의
            // http://dynamicdatadisplay.codeplex.com/documentation
            Color[] colors = new Color[] { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6) };
            // The collections are created before AddLineGraph wraps them, and they are never
            // replaced afterwards, so later Add and RemoveAt calls reach the same objects the
            // plotter reads.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            #endregion
		}

        #region 실시간 그래프
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> source = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the sample time converted through the date axis so points line up with its
            // ticks; Y is the scaled reading.
            source.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source.SetYMapping(ci => ci.Rate);

            return source;
        }
        #endregion

        #region UpdateUI()
        /// <summary>
        /// Multi-byte fields arrive high byte first, so each pair is swapped into temp before
        /// BitConverter reads it on a little-endian host. Example: data[3]=0x01 and data[4]=0x04
        /// give 0x0104 = 260, shown as 26.0℃. Non-empty frames must be at least 25 bytes long,
        /// because index 24 is read.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves the previous display untouched.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] temp = new byte[2];

            temp[0] = data[4];
            temp[1] = data[3];
            // The temperature is signed so below-zero readings decode: 0xFF38 = -200 gives -20.0℃.
            short signed_temp = BitConverter.ToInt16(temp, 0);
            double value1 = signed_temp * 0.1;
            double curTemper = value1;
            UpdateTextBlock(txtCurTemperMainPanel, value1.ToString() + "℃");
            UpdateGaugeCall("Temperature", value1);

            temp[0] = data[6];
            temp[1] = data[5];
            // Humidity is read unsigned because it cannot be negative.
            ushort unsigned_temp = BitConverter.ToUInt16(temp, 0);
            double value2 = unsigned_temp * 0.1;
            double curHumid = value2;
            UpdateTextBlock(txtCurHumidMainPanel, value2.ToString() + "%");
            UpdateGaugeCall("Humidity", value2);

            // Each correction is a single signed byte taken from the low byte of its field.
            // Example: 0xF6 = -10 gives -1.0.
            sbyte sregister_temp = (sbyte)data[8];
            value1 = sregister_temp * 0.1;
            UpdateTextBlock(txtSetupTempCorrection, value1.ToString() + "℃");

            sregister_temp = (sbyte)data[10];
            value2 = sregister_temp * 0.1;
            UpdateTextBlock(txtSetupHumidCorrection, value2.ToString() + "%");

            temp[0] = data[12];
            temp[1] = data[11];
            signed_temp = BitConverter.ToInt16(temp, 0);
            value1 = signed_temp * 0.1;
            // A raw value of -201 (-20.1 after scaling) marks the limit as switched off. The
            // temperature handlers test for the same -201 in recent_data.
            if (value1 == -20.1) // 예외데이터
            {
                UpdateTextBlock(txtSetupTempLower, Res2Str("unused"));
            }else
                UpdateTextBlock(txtSetupTempLower, value1.ToString() + "℃");

            temp[0] = data[14];
            temp[1] = data[13];
            signed_temp = BitConverter.ToInt16(temp, 0);
            value1 = signed_temp * 0.1;
            if(value1 == -20.1)
            {
                UpdateTextBlock(txtSetupTempUpper, Res2Str("unused"));
            }
            else
                UpdateTextBlock(txtSetupTempUpper, value1.ToString() + "℃");
            
            temp[0] = data[16];
            temp[1] = data[15];
            signed_temp = BitConverter.ToInt16(temp, 0);
            value1 = signed_temp * 0.1;
            // For the humidity limits the off marker is 0 rather than -201, matching the humidity
            // handlers.
            if (value1 == 0)
            {
                UpdateTextBlock(txtSetupHumidLower, Res2Str("unused"));
            }
            else
                UpdateTextBlock(txtSetupHumidLower, value1.ToString() + "%");

            temp[0] = data[18];
            temp[1] = data[17];
            signed_temp = BitConverter.ToInt16(temp, 0);
            value1 = signed_temp * 0.1;
            if(value1 == 0)
            {
                UpdateTextBlock(txtSetupHumidUpper, Res2Str("unused"));
            }
            else
                UpdateTextBlock(txtSetupHumidUpper, value1.ToString() + "%");

            temp[0] = data[24];
            temp[1] = data[23];
            signed_temp = BitConverter.ToInt16(temp, 0);
            // The sampling count is a plain count, so no 0.1 scaling is applied.
            UpdateTextBlock(txtSetupSampling, signed_temp.ToString() + "회");

            // 이상DATA 출력 UI ( 1bit4 : LED 경고 추가 )
            SetLEDForWarning(data[20], (0x01 << 0), imgWarnTemp);
            // Bits 0–5 of data[20] (masks 0x01 to 0x20) each drive one warning LED, in the order
            // the calls are listed.
            SetLEDForWarning(data[20], (0x01 << 1), imgWarnHumid);
            SetLEDForWarning(data[20], (0x01 << 2), imgWarnLowTemp);
            SetLEDForWarning(data[20], (0x01 << 3), imgWarnHighTemp);
            SetLEDForWarning(data[20], (0x01 << 4), imgWarnLowHumid);
            SetLEDForWarning(data[20], (0x01 << 5), imgWarnHighHumid);


            // Update Realtime Graph
            UpdateRealtimeGraph(curTemper, curHumid);
        }
        #endregion

        #region InitializeUI()
        /// <summary>
        /// Clears every text block, sets each LED with a zero mask and resets both gauge needles.
        /// The constructor calls it before any frame arrives.
        /// </summary>
        public override void InitializeUI()
        {
            // 텍스트 지정
            UpdateTextBlock(txtCurHumidMainPanel, ""); // 현재 습도 출력(메인 패널)
            UpdateTextBlock(txtCurTemperMainPanel, ""); // 현재 온도 출력(메인 패널)
            UpdateTextBlock(txtSetupHumidCorrection, ""); // 설정습도보정 출력
            UpdateTextBlock(txtSetupHumidLower, ""); // 설정습도하한 출력
            UpdateTextBlock(txtSetupHumidUpper, ""); // 설정습도상한 출력
            UpdateTextBlock(txtSetupTempCorrection, ""); // 설정온도보정 출력
            UpdateTextBlock(txtSetupTempLower, ""); // 설정온도하한 출력
            UpdateTextBlock(txtSetupTempUpper, ""); // 설정온도상한 출력
            UpdateTextBlock(txtSetupSampling, ""); // 설정샘플링 출력


            
            // 장비 경고LED 설정
            SetLEDForSystem(0x00, 0x00, imgWarnHighHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnLowHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnTemp);

            // Angular Gauge(온도계, 습도계) 초기화
            SetGauge(THSensor, "Temperature", -100);
            SetGauge(THSensor, "Humidity", 0);
        }
        #endregion

        private void UpdateGaugeCall(string prop, double value)
        {
            // Calls the gauge directly when already on its UI thread, otherwise queues the call so
            // the WPF control is not touched from a worker thread.
            if (THSensor.Dispatcher.CheckAccess())
                UpdateGauge(prop, value);
            else
                THSensor.Dispatcher.BeginInvoke(
                        new UpdateGaugeDelegate(UpdateGauge), prop, value
                    );
        }

        private void UpdateGauge(string prop, double value)
        {
            THSensor.SetValue(prop, value);
        }

        #region 실시간 그래프 갱신 함수
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // Always queued, even on the UI thread, so UpdateUI returns without waiting for the
            // plot to redraw.
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2
                // 실시간 그래프 최초 실행 시 원활한 수행을 위해 비동기 설정으로 변경함.
            );
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. It drops points older than RealtimeGraphWidth minutes,
        /// then appends the new sample to both series.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // The time is read once so both series get an identical timestamp for this sample.
            DateTime dt = DateTime.Now;
            try
            {
                RealtimeGraphItem iterator;
                // Points are appended in time order, so the oldest is always at index 0 and
                // removal stops at the first point still inside the window. Example: a width of 5
                // keeps 300 seconds of points.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        iterator = rtgraph_col1[0];
                        if ((DateTime.Now - iterator.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) // rtg_col[0]의 러닝타임쎄타가 설정값의 분단위 시간을 넘어선다면,
                            rtgraph_col1.RemoveAt(0); // 하위 감시노드 삭제
                        else
                            break;
                    }
                    else break;
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        iterator = rtgraph_col2[0];
                        if ((DateTime.Now - iterator.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) // rtg_col[0]의 러닝타임쎄타가 설정값의 분단위 시간을 넘어선다면,
                            rtgraph_col2.RemoveAt(0); // 하위 감시노드 삭제
                        else
                            break;
                    }
                    else break;
                }

                // 같은 시각에 중복 데이터가 삽입되지 않도록 예외처리
                if (rtgraph_col1.Count > 0)
                {
                    iterator = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Only the temperature series is checked because both series are appended
                    // together. A sample whose time is not after the last point is dropped.
                    if (dt <= iterator.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });

            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so one bad sample does not stop later
                // updates.
                Logging.PrintLog("DV_THSensor::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion

        #region 설정값 변경용 이벤트 핸들러
        //온도 보정설정
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            // Register 202 takes the temperature correction with a factor of 10 and limits of -9.9
            // to 9.9. The humidity handler uses register 203 the same way.
            string input_ranges = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("temper_cal"), txtSetupTempCorrection.Text, "℃", (ushort)202, 10, input_ranges, -9.9, 9.9);
        }

        //습도 보정설정
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string input_ranges = string.Format("{0}:-9.9~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", (ushort)203, 10, input_ranges, -9.9, 9.9);
        }

        //온도 하한설정
        private void btnSetupTempLower_Click(object sender, RoutedEventArgs e)
        {
            // Registers 204–207 are the four limits. The last argument says whether the limit is
            // currently off; recent_data index 4 holds the same -201 marker that UpdateUI shows as
            // unused.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)204, 10, Range2Str("1~900", "℃"), 1, 900, false, -201, Res2Str("unused"), controller.recent_data[4] == -201);
        }

        //온도 상한설정
        private void btnSetupTempUpper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)205, 10, Range2Str("1~900", "℃"), 1, 900, false, -201, Res2Str("unused"), controller.recent_data[5] == -201);
        }

        //습도 하한설정
        private void btnSetupHumidLower_Click(object sender, RoutedEventArgs e)
        {
            // The humidity limits treat 0 as the off value, checked in recent_data index 6, and
            // index 7 for the upper limit.
            SetupControllerValue_SingleMatchedValue(sender, "%", (ushort)206, 10, Range2Str("1~999", "%"), 1, 999, false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        //습도 상한설정
        private void btnSetupHumidUpper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", (ushort)207, 10, Range2Str("1~999", "%"), 1, 999, false, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }
        #endregion
    }
}
