/*
 * Shows the live state and settings of one air-conditioning controller and sends setting changes
 * back to it. UpdateUI takes a raw byte buffer and maps each register number to a byte position
 * through CalAddress. It scales or decodes the value there and updates text blocks, lamp images,
 * border styles and mimic animations, then adds one temperature and humidity point to the realtime
 * plotter. Init runs after InitializeComponent and sets up the flicker timers, graph series and
 * on/off styles that UpdateUI relies on. Click handlers read current raw values from
 * controller.recent_data and open setup dialogs for a register number. bMode carries the
 * dehumidify type from UpdateUI to the dehumidify step dialog.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Windows.Media;

using Util;
using Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol;
namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SELRALOR2_V113.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SELRALOR2_V113 : BaseDetailView
    {

        /// <summary>
        /// Temperature points for the first plotter series. UpdateUI adds one point per accepted
        /// update, and UpdateRealtimeGraphCall drops points that fall outside the time window.
        /// Points are always added together with rtgraph_col2, so both series get the same
        /// timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;   //온도
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;   //습도
        /// <summary>
        /// Series colours set in Init: index 0 is orange for temperature and index 1 is green for
        /// humidity. Their order must match the order of the AddLineGraph calls.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Border style for an active operating state, fetched from the view's resources in Init.
        /// SetAirConStateCall switches between this and AirConOffStyle. If the resource is missing
        /// or is not a Style, the 'as' cast yields null and the border gets no style.
        /// </summary>
        System.Windows.Style AirConOnStyle = null;
        System.Windows.Style AirConOffStyle = null;
        /// <summary>
        /// Added to most register numbers in UpdateUI before the address lookup. At 0, those
        /// registers are used exactly as written. The reads of 244, 207 and 275 do not add it.
        /// </summary>
        int nOffset = 0;

        /// <summary>
        /// Blinks txtRemoteStop while the remote-stop flag at register 214 is set. UpdateUI enables
        /// and disables it, and the Unloaded handler added in Init stops it.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Blinks txtHaronStop while the flag at register 215 is set. It follows the same enable
        /// and disable rules as tFlickerRemoteStop.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerHaronStop;

        /// <summary>
        /// Leaves controller unset. imgPower_MouseUp is the only handler here that checks for that
        /// before reading controller.recent_data.
        /// </summary>
        public DV_SELRALOR2_V113()
            : base()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Stores the controller before Init runs and puts the given name into txtDetailController.
        /// </summary>
        public DV_SELRALOR2_V113(Common.Controller ctrl, string controllerName) : base()
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }



        /// <summary>
        /// Must run after InitializeComponent, because it uses realtimePlotter, dateAxis and the
        /// XAML resources. It creates both flicker timers and hooks Unloaded so they stop when the
        /// view leaves the visual tree. It then builds the two graph series and caches the on and
        /// off styles.
        /// </summary>
        void Init()
        {
            //상단상태램프로직
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            // With a one-second interval, each tick flips visibility, so the text is shown for one
            // second and hidden for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded does not stop later updates. If UpdateUI runs again with the
            // flag still set, it re-enables the timer.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
            tFlickerHaronStop = new System.Windows.Threading.DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            //colors
            rt_colors = new System.Windows.Media.Color[2];
            // Colours are given as RGB bytes. These two values are what the legend shows for the
            // temperature and humidity lines.
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 161, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 250, 6);

            // Both collections must exist before CreateRealtimeGraphDataSource wraps them. The
            // data sources hold these instances, so replacing a field later would detach it from
            // the plotter.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is added with its data source, colour, a line width of 2 and a localized
            // legend label. Temperature is added first, so it comes first in the legend.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));

            //우측 정렬
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Both style lookups use the keys AirConStateON and AirConStateOFF from this control's
            // own Resources dictionary.
            AirConOnStyle = (this.Resources["AirConStateON"] as System.Windows.Style);
            AirConOffStyle = (this.Resources["AirConStateOFF"] as System.Windows.Style);
        }

        /// <summary>
        /// Wraps the given collection in a DynamicDataDisplay source. The X value of each item is
        /// its Date converted by dateAxis, so points land on the time axis. The Y value is Rate.
        /// The collection itself is passed in, so Add and RemoveAt calls on it in
        /// UpdateRealtimeGraphCall change the data this source exposes.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }


        /// <summary>
        /// UpdateUI sets this from register 281: 0 gives UNUSERD, 1 COOLING and 2 HEATING.
        /// btnSetupDehumidStep_Click reads it to pick the step list. It starts as COOLING until the
        /// first update arrives.
        /// </summary>
        private enum MODE { COOLING = 0, HEATING = 1,UNUSERD};
        MODE bMode = MODE.COOLING;
        /// <summary>
        /// Delegate used by ShowGrid to post itself back onto the row's dispatcher.
        /// </summary>
        private delegate void ShowButtonDelegate(RowDefinition control, bool b);
        /// <summary>
        /// Shows a grid row by setting its height to 40, or hides it with height 0. When called
        /// from a thread other than the row's dispatcher thread, it re-posts itself through
        /// BeginInvoke, so the height changes later and not before it returns.
        /// </summary>
        void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b) control.Height = new GridLength(40);
                else control.Height = new GridLength(0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowButtonDelegate(ShowGrid), control, b);
            }
        }

        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Same dispatcher pattern as ShowGrid for the humidifier-current row. The call runs at
        /// once on the owning thread and is queued from any other thread.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                              HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Does the height change for that row: 45 to show it, 0 to hide it. It must run on the
        /// row's dispatcher thread, which ShowHumidCurrentInCurValuesPanel ensures.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Hides bdParameterPanel when any bit of compare is also set in value, and shows it
        /// otherwise. For example, value 0x05 with compare 0x04 hides it, while compare 0x02 shows
        /// it.
        /// </summary>
        private void ShowParameterSetup(byte value, byte compare)
        {
            if ((value & compare) > 0)
            {
                ShowControl(bdParameterPanel, false);
            }
            else
            {
                ShowControl(bdParameterPanel, true);
            }
        }

        /// <summary>
        /// This is called when the MainWindow receive any datas All detailviews will be initialized with these datas in this method.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            //Data is null when no data arrives in the preiod of AtOZMonitoringService
            if (data == null)
                return;

            //Do not update when the length of data is zero
            if (data.Length == 0)
                return;

            // Two-byte scratch buffer shared by every word read below. mSet2ByteData refills it
            // before each BitConverter call, so each conversion reads only the register just
            // located.
            byte[] temp = new byte[2];
            int pos = 0;
            short temp2;
            ushort utemp;
            double dTemp;
            string strTemp;
            // Current temperature and humidity kept until the end of the method, where they become
            // the next graph point.
            double dTemper;
            double dHumid;

            #region 설정값들
            // Set temperature is a signed word in tenths. For example, raw 235 shows as 23.5℃ and
            // raw -50 as -5℃.
            pos = CalAddress.mGetConverterAddressPos(246 + nOffset);        //설정온도
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemp = temp2 * 0.1;
            strTemp = dTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strTemp);

            // Set humidity is read unsigned, so raw values above 32767 stay positive. For example,
            // raw 555 shows as 55.5%.
            pos = CalAddress.mGetConverterAddressPos(247 + nOffset);        //설정습도
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            dTemp = utemp * 0.1;
            strTemp = dTemp.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, strTemp);

            // Deviations use only the byte at pos + 1, so raw values are 0 to 255 and show as 0 to
            // 25.5. For example, raw 15 shows as 1.5℃.
            pos = CalAddress.mGetConverterAddressPos(248 + nOffset) + 1;        //냉각편차
            dTemp = data[pos] * 0.1;
            strTemp = dTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, strTemp);

            pos = CalAddress.mGetConverterAddressPos(249 + nOffset) + 1;        //가열편차
            dTemp = data[pos] * 0.1;
            strTemp = dTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, strTemp);

            pos = CalAddress.mGetConverterAddressPos(250 + nOffset) + 1;        //가습편차
            dTemp = data[pos] * 0.1;
            strTemp = dTemp.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, strTemp);

            pos = CalAddress.mGetConverterAddressPos(251 + nOffset) + 1;        //제습편차
            dTemp = data[pos] * 0.1;
            strTemp = dTemp.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, strTemp);

            // The delay settings from 252 to 256 are single bytes in whole seconds. Raw 0 shows
            // the localized unused text. Any other value, up to 255, shows as the number plus the
            // seconds label, so raw 30 becomes 30 followed by the sec text.
            pos = CalAddress.mGetConverterAddressPos(252 + nOffset) + 1;        //정전후 복귀시간
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = data[pos].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, strTemp);

            pos = CalAddress.mGetConverterAddressPos(253 + nOffset) + 1;        //정지지연시간
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = data[pos].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strTemp);

            pos = CalAddress.mGetConverterAddressPos(254 + nOffset) + 1;        //냉각지연시간
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = data[pos].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, strTemp);

            pos = CalAddress.mGetConverterAddressPos(255 + nOffset) + 1;        //가열지연시간
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = data[pos].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, strTemp);

            pos = CalAddress.mGetConverterAddressPos(256 + nOffset) + 1;        //가습지연시간
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = data[pos].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, strTemp);

            // Dehumidify start temperature is a signed word in tenths, read like the set
            // temperature.
            pos = CalAddress.mGetConverterAddressPos(257 + nOffset);        //제습시작온도
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemp = temp2 * 0.1;
            strTemp = dTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidLowTemper, strTemp);

            // Temperature, humidity and current corrections are signed words, so negative offsets
            // show correctly. For example, raw -15 shows as -1.5℃.
            pos = CalAddress.mGetConverterAddressPos(346 + nOffset);        //온도보정갑
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemp = temp2 * 0.1;
            strTemp = dTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCorrection, strTemp);

            pos = CalAddress.mGetConverterAddressPos(347 + nOffset);        //습도보정값
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemp = temp2 * 0.1;
            strTemp = dTemp.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, strTemp);

            // Current correction uses the same signed tenths scale, shown in amperes.
            pos = CalAddress.mGetConverterAddressPos(261 + nOffset);        //전류보정값
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemp = temp2 * 0.1;
            strTemp = dTemp.ToString() + "A";
            UpdateTextBlock(txtSetupAmperCorrection, strTemp);

            // Alarm delays 262 to 272 use the same 0 = unused rule. They are read as whole words,
            // so the full range up to 600 seconds that the setup dialogs accept can be displayed.
            pos = CalAddress.mGetConverterAddressPos(262 + nOffset);        //할론설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(263 + nOffset);        //송풍설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirblowTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(264 + nOffset);        //COMP1설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Time, strTemp);

            pos = CalAddress.mGetConverterAddressPos(265 + nOffset);        //LP1설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP1Time, strTemp);

            pos = CalAddress.mGetConverterAddressPos(266 + nOffset);        //HP1설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP1Time, strTemp);

            pos = CalAddress.mGetConverterAddressPos(267 + nOffset);        //COMP2설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Time, strTemp);

            pos = CalAddress.mGetConverterAddressPos(268 + nOffset);        //LP2설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP2Time, strTemp);

            pos = CalAddress.mGetConverterAddressPos(269 + nOffset);        //HP2설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP2Time, strTemp);

            pos = CalAddress.mGetConverterAddressPos(270 + nOffset);        //가열기설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(271 + nOffset);        //누수그경보설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterLeak, strTemp);

            pos = CalAddress.mGetConverterAddressPos(272 + nOffset);        //원격정지설정값
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteTime, strTemp);

            // Supply voltage code at the low byte: 0 gives 220V, 1 gives 380V, 2 gives 400V and 3
            // gives 440V.
            pos = CalAddress.mGetConverterAddressPos(276 + nOffset) + 1;        //전압설정
            if (data[pos] == 0)
                strTemp = "220V";
            else if (data[pos] == 1)
                strTemp = "380V";
            else if (data[pos] == 2)
                strTemp = "400V";
            else if (data[pos] == 3)
                strTemp = "440V";
            UpdateTextBlock(txtSetupVoltage, strTemp);

            // Capacity is shown as the raw byte in kilograms, and the setup dialog accepts 2 to
            // 45.
            pos = CalAddress.mGetConverterAddressPos(277 + nOffset) + 1;        //용량설정
            strTemp = data[pos].ToString() + "Kg";
            UpdateTextBlock(txtSetupCapacity, strTemp);

            // Drain count is the raw byte followed by the localized count label.
            pos = CalAddress.mGetConverterAddressPos(278 + nOffset) + 1;        //배출횟수설정
            strTemp = data[pos].ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDrainCount, strTemp);

            // Humidifier type: 1 is electrode and 2 is heat type. Every other value, including 0,
            // shows as OFF.
            pos = CalAddress.mGetConverterAddressPos(279 + nOffset) + 1;        //가습방식
            if (data[pos] == 1)
                strTemp = Res2Str("electrode");
            else if (data[pos] == 2)
                strTemp = Res2Str("heat_type");
            else
                strTemp = "OFF";
            UpdateTextBlock(txtSetupHumidType, strTemp);

            // Cooling step code: 0 is unused, 1 or 2 shows as that many steps, and 3 is
            // proportional control.
            pos = CalAddress.mGetConverterAddressPos(280 + nOffset) + 1;        //냉각단
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else if (data[pos] > 0 && data[pos] < 3)
                strTemp = data[pos].ToString() + Res2Str("step");
            else if(data[pos]==3)
                strTemp = Res2Str("proportion");
            UpdateTextBlock(txtSetupCoolingStep, strTemp);

            // The dehumidify type at 281 sets bMode and also decides how the step at 282 is
            // decoded. For 0, the step shows unused without reading 282. Cooling allows 1 to 2
            // steps or 3 for proportional, and heating allows 1 to 5 steps or 6 for proportional.
            pos = CalAddress.mGetConverterAddressPos(281 + nOffset) + 1;        //제습시
            if (data[pos] == 0)
            {
                bMode = MODE.UNUSERD;
                strTemp = Res2Str("unused");
                UpdateTextBlock(txtSetupDehumidType, strTemp);
                UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused"));
            }
            else if (data[pos] == 1)
            {
                bMode = MODE.COOLING;
                strTemp = Res2Str("cooling");
                UpdateTextBlock(txtSetupDehumidType, strTemp);

                // The step register is read only inside the cooling and heating branches. For
                // example, with type 1 and step 2, the display is 2 followed by the localized step
                // label.
                pos = CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[pos] == 0)
                    strTemp =Res2Str("unused");
                else if (data[pos] > 0 && data[pos] < 3)
                    strTemp = data[pos].ToString() + Res2Str("step");
                else if (data[pos] == 3)
                    strTemp = Res2Str("proportion");
                else
                    strTemp = "unknown";

                UpdateTextBlock(txtSetupDehumidStep, strTemp);
            }
            else if (data[pos] == 2)
            {
                bMode = MODE.HEATING;
                strTemp = Res2Str("heating");
                UpdateTextBlock(txtSetupDehumidType, strTemp);

                // The heating branch decodes the same register with the wider range that
                // btnSetupDehumidStep_Click offers when bMode is HEATING.
                pos = CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[pos] == 0)
                    strTemp =Res2Str("unused");
                else if (data[pos] > 0 && data[pos] < 6)
                    strTemp = data[pos].ToString() + Res2Str("step");
                else if (data[pos] == 6)
                    strTemp = Res2Str("proportion");

                UpdateTextBlock(txtSetupDehumidStep, strTemp);
            }
            // Heating step code: 0 is unused, 1 to 5 shows as that many steps, and 6 is
            // proportional.
            pos = CalAddress.mGetConverterAddressPos(283 + nOffset) + 1;        //가열단
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else if (data[pos] > 0 && data[pos] < 6)
                strTemp = data[pos].ToString() + Res2Str("step");
            else if (data[pos] == 6)
                strTemp = Res2Str("proportion");
            UpdateTextBlock(txtSetupHeatingStep, strTemp);

            // Humidify step code uses the same range as the cooling step: 1 to 2 steps, or 3 for
            // proportional.
            pos = CalAddress.mGetConverterAddressPos(284 + nOffset) + 1;        //가습단
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else if (data[pos] > 0 && data[pos] < 3)
                strTemp = data[pos].ToString() + Res2Str("step");
            else if (data[pos] == 3)
                strTemp = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, strTemp);

            // Shift mode for cooling, heating and humidifying: 0 is sequential shift and 1 is
            // integral shift.
            pos = CalAddress.mGetConverterAddressPos(285 + nOffset) + 1;        //냉각쉬프팅
            if (data[pos] == 0)
                strTemp = Res2Str("seq_shift");
            else if (data[pos] == 1)
                strTemp = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingSwitching, strTemp);

            pos = CalAddress.mGetConverterAddressPos(286 + nOffset) + 1;        //가열쉬프팅
            if (data[pos] == 0)
                strTemp = Res2Str("seq_shift");
            else if (data[pos] == 1)
                strTemp = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingSwitching, strTemp);

            // Analog output assignment: 0 to 5 select cooling, heating, humidifying, air blow,
            // temperature or humidity proportional output. A raw word of 0 picks the first label,
            // and other values are matched on the byte at pos.
            pos = CalAddress.mGetConverterAddressPos(287 + nOffset) + 1;        //AO1
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("cooling_prop");
            else if (data[pos] == 1)
                strTemp = Res2Str("heating_prop");
            else if (data[pos] == 2)
                strTemp = Res2Str("humi_prop");
            else if (data[pos] == 3)
                strTemp = Res2Str("air_blow_prop");
            else if (data[pos] == 4)
                strTemp = Res2Str("temper_prop");
            else if (data[pos] == 5)
                strTemp = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo1, strTemp);

            pos = CalAddress.mGetConverterAddressPos(288 + nOffset) + 1;        //AO2
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("cooling_prop");
            else if (data[pos] == 1)
                strTemp = Res2Str("heating_prop");
            else if (data[pos] == 2)
                strTemp = Res2Str("humi_prop");
            else if (data[pos] == 3)
                strTemp = Res2Str("air_blow_prop");
            else if (data[pos] == 4)
                strTemp = Res2Str("temper_prop");
            else if (data[pos] == 5)
                strTemp = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo2, strTemp);

            pos = CalAddress.mGetConverterAddressPos(289 + nOffset) + 1;        //AO3
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("cooling_prop");
            else if (data[pos] == 1)
                strTemp = Res2Str("heating_prop");
            else if (data[pos] == 2)
                strTemp = Res2Str("humi_prop");
            else if (data[pos] == 3)
                strTemp = Res2Str("air_blow_prop");
            else if (data[pos] == 4)
                strTemp = Res2Str("temper_prop");
            else if (data[pos] == 5)
                strTemp = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo3, strTemp);

            pos = CalAddress.mGetConverterAddressPos(290 + nOffset) + 1;        //AO4
            CalAddress.mSet2ByteData(data, temp, pos - 1);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("cooling_prop");
            else if (data[pos] == 1)
                strTemp = Res2Str("heating_prop");
            else if (data[pos] == 2)
                strTemp = Res2Str("humi_prop");
            else if (data[pos] == 3)
                strTemp = Res2Str("air_blow_prop");
            else if (data[pos] == 4)
                strTemp = Res2Str("temper_prop");
            else if (data[pos] == 5)
                strTemp = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo4, strTemp);

            // Accumulated running hours are unsigned words, so they show as 0 to 65535 followed by
            // the localized hours label.
            pos = CalAddress.mGetConverterAddressPos(291 + nOffset);     //COMP1 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(292 + nOffset);     //COMP2 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(293 + nOffset);     //heater1 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(294 + nOffset);     //heater2 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(295 + nOffset);     //heater3 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(296 + nOffset);     //heater4 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(297 + nOffset);     //heater5 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(298 + nOffset);     //HUMID1 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(299 + nOffset);     //HUMID2 누적시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            strTemp = utemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid2AccumTime, strTemp);

            // For the high and low temperature alarms, raw -201 means unused. Any other value is
            // shown in tenths, so raw 300 shows as 30℃. The setup dialog lower bound of -20.1
            // scales by 10 to exactly -201.
            pos = CalAddress.mGetConverterAddressPos(300 + nOffset);     //고온경보설정
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = (short)BitConverter.ToInt16(temp, 0);
            if (temp2 == -201)
                strTemp = Res2Str("unused");
            else
            {
                dTemp = temp2 * 0.1;
                strTemp = dTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHighTemper, strTemp);

            // For the humidity alarms the unused value is raw -1, which is -0.1 after the tenths
            // scale. The setup dialog uses that figure as its lower bound.
            pos = CalAddress.mGetConverterAddressPos(301 + nOffset);     //고습경보설정
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = (short)BitConverter.ToInt16(temp, 0);
            if (temp2 == -1)
                strTemp = Res2Str("unused");
            else
            {
                dTemp = temp2 * 0.1;
                strTemp = dTemp.ToString() + "%";
            }
            UpdateTextBlock(txtSetupHighHumid, strTemp);

            pos = CalAddress.mGetConverterAddressPos(302 + nOffset);     //저온경보설정
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = (short)BitConverter.ToInt16(temp, 0);
            if (temp2 == -201)
                strTemp = Res2Str("unused");
            else
            {
                dTemp = temp2 * 0.1;
                strTemp = dTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemper, strTemp);

            pos = CalAddress.mGetConverterAddressPos(303 + nOffset);     //저습경보설정
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = (short)BitConverter.ToInt16(temp, 0);
            if (temp2 == -1)
                strTemp = Res2Str("unused");
            else
            {
                dTemp = temp2 * 0.1;
                strTemp = dTemp.ToString() + "%";
            }
            UpdateTextBlock(txtSetupLowHumid, strTemp);

            // Humidity check during cooling: 0 is unused and 1 is used.
            pos = CalAddress.mGetConverterAddressPos(304 + nOffset) + 1;       //COOLING시 습도검차
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else if (data[pos] == 1)
                strTemp = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, strTemp);

            // Humidify shift mode uses the same 0 and 1 codes as the cooling and heating shift
            // registers.
            pos = CalAddress.mGetConverterAddressPos(306 + nOffset) + 1;        //가습 쉬프팅
            if (data[pos] == 0)
                strTemp = Res2Str("seq_shift");
            else if (data[pos] == 1)
                strTemp = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidSwitching, strTemp);

            // This humidify delay is read as a whole word, and 0 still shows as unused.
            pos = CalAddress.mGetConverterAddressPos(307 + nOffset);        //가습지연시간
            CalAddress.mSet2ByteData(data, temp, pos);
            utemp = BitConverter.ToUInt16(temp, 0);
            if (utemp == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = utemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, strTemp);

            // Dehumidify high temperature is a signed word in tenths. Its setup dialog accepts
            // -20.0 to 85.0℃.
            pos = CalAddress.mGetConverterAddressPos(308 + nOffset);        //제습시작온도
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemp = temp2 * 0.1;
            strTemp = dTemp.ToString() + "℃";
            
            UpdateTextBlock(txtSetupDehumidHighTemper, strTemp);
            #endregion

            // The DI1 run word is read without nOffset. In its low byte, bit 1 is the run state
            // handed to the power button, and bits 4, 8, 16 and 32 switch the cooling, heating,
            // humidify and dehumidify borders.
            pos = CalAddress.mGetConverterAddressPos(244);     //DI1 운전
            #region 운전상태
            // The whole low byte and the mask 1 go to the base helper, which sets the power image
            // from that bit.
            SetImagePowerButton(imgPower, data[pos+1], 1);

            // Each state border gets both branches on every update, so a cleared bit always resets
            // the border to the off style.
            if ((data[pos+1] & 4) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);
            if ((data[pos+1] & 8) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);
            if ((data[pos+1] & 16) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);
            if ((data[pos+1] & 32) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);
            #endregion

            #region 경보
            
            // Alarm word 242, low byte: bits 1 to 32 map to air blower, compressors 1 and 2,
            // temperature sensor, humidity sensor and water leak. Each lamp tests only its own
            // mask.
            pos = CalAddress.mGetConverterAddressPos(242 + nOffset) + 1;     //DI1 경보
            SetLEDForWarning(data[pos], 1, imgWarnAirBlower);
            SetLEDForWarning(data[pos], 2, imgWarnComp1);
            SetLEDForWarning(data[pos], 4, imgWarnComp2);
            SetLEDForWarning(data[pos], 8, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], 16, imgWarnHumidSensor);
            SetLEDForWarning(data[pos], 32, imgWarnWaterLeakCheck);

            // Alarm word 242, high byte: bits 1, 2, 8, 16, 64 and 128 drive the temperature,
            // humidity and low-pressure-unstable lamps. Bits 4 and 32 have no lamp here.
            pos = CalAddress.mGetConverterAddressPos(242 + nOffset);     //DI1 경보
            SetLEDForWarning(data[pos], 1, imgWarnHighTemper);
            SetLEDForWarning(data[pos], 2, imgWarnLowTemper);
            SetLEDForWarning(data[pos], 8, imgWarnLowHumid);
            SetLEDForWarning(data[pos], 16, imgWarnHighHumid);
            SetLEDForWarning(data[pos], 64, imgWarnLP1unstable);
            SetLEDForWarning(data[pos], 128, imgWarnLP2unstable);

            // Alarm word 243, low byte: all eight bits are used, for the LP and HP checks of both
            // cycles, heater, current shortage, drain and overcurrent.
            pos = CalAddress.mGetConverterAddressPos(243 + nOffset) + 1;     //DI2 경보
            SetLEDForWarning(data[pos], 1, imgWarnLP1Ckeck);
            SetLEDForWarning(data[pos], 2, imgWarnHP1Ckeck);
            SetLEDForWarning(data[pos], 4, imgWarnLP2Ckeck);
            SetLEDForWarning(data[pos], 8, imgWarnHP2Ckeck);
            SetLEDForWarning(data[pos], 16, imgWarnHeater);
            SetLEDForWarning(data[pos], 32, imgWarnAmpereLack);
            SetLEDForWarning(data[pos], 64, imgWarnDrainCheck);
            SetLEDForWarning(data[pos], 128, imgWarnOverAmpereCheck);

            // Alarm word 243, high byte: only bits 1 to 8 are mapped, to the water supply, water
            // level connection and humidifier water lamps.
            pos = CalAddress.mGetConverterAddressPos(243 + nOffset);     //DI2 경보
            SetLEDForWarning(data[pos], 1, imgWarnWaterSupplyP);
            SetLEDForWarning(data[pos], 2, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[pos], 4, imgWarnWaterSupplyE);
            SetLEDForWarning(data[pos], 8, imgWarnWaterHumid);

            #endregion

            #region Mimic

            
            // Digital output word 207 is read without nOffset. The low byte at pos + 1 holds air
            // blower, solenoid 1, compressor 1, solenoid 2, compressor 2, heater 1 and heater 2 as
            // bits 1 to 64. The high byte at pos holds heaters 3 to 5, humidifiers 1 and 2, water
            // supply and drain. The steam animation follows the humidifier bits 8 and 16 of the
            // high byte. The heater animation runs when any of the five heater bits is set.
            pos = CalAddress.mGetConverterAddressPos(207);     //DO1  
            SetLEDForSystem(data[pos + 1], 1, imgOutputAirBlower);
            SetLEDForSystem(data[pos + 1], 2, imgOutputSol1);
            SetLEDForSystem(data[pos + 1], 4, imgOutputComp1);
            SetLEDForSystem(data[pos + 1], 8, imgOutputSol2);
            SetLEDForSystem(data[pos + 1], 16, imgOutputComp2);
            SetLEDForSystem(data[pos + 1], 32, imgOutputHeater1);
            SetLEDForSystem(data[pos + 1], 64, imgOutputHeater2);
            SetLEDForSystem(data[pos], 1, imgOutputHeater3);
            SetLEDForSystem(data[pos], 2, imgOutputHeater4);
            SetLEDForSystem(data[pos], 4, imgOutputHeater5);
            SetLEDForSystem(data[pos], 8, imgOutputHumid1);
            SetLEDForSystem(data[pos], 16, imgOutputHumid2);
            SetLEDForSystem(data[pos], 32, imgOutputWaterSupply);
            SetLEDForSystem(data[pos], 64, imgOutputDrain);

            //수증기Animation
            if ((data[pos] & 8) > 0 || (data[pos] & 16) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);

            //Air Blower Animation
            if ((data[pos + 1] & 1) > 0)
            {
                // The air blower bit drives three animations together, so blower, exhaust and
                // intake always start and stop as a group.
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }

            //Evaportor Animation
            if ((data[pos + 1] & 2) > 0 || (data[pos + 1] & 4) > 0 || (data[pos + 1] & 8) > 0 || (data[pos + 1] & 16) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            //Cycle Pipe Animation
            if ((data[pos + 1] & 2) > 0 || (data[pos + 1] & 4) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            // Cycle 2 pipe runs when its solenoid (8) or compressor (16) output is on, like cycle
            // 1 with bits 2 and 4. The evaporator runs when any of those four bits is set.
            if ((data[pos + 1] & 8) > 0 || (data[pos + 1] & 16) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);


            //Solenoid Valve Animation
            if ((data[pos + 1] & 2) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            // Solenoid valve animations follow only the solenoid bits, 2 for cycle 1 and 8 for
            // cycle 2. A compressor running alone does not move them.
            if ((data[pos + 1] & 8) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            //Compressor Animation
            if ((data[pos + 1] & 4) > 0)
            {
                // The compressor bit of a cycle starts its compressor, condenser and condenser fan
                // animations together, and clearing it stops all three.
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }

            // Cycle 2 uses compressor bit 16 with the same three-part grouping as cycle 1.
            if ((data[pos + 1] & 16) > 0)
            {
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }


            //Heater Animation          
            if ((data[pos + 1] & 32) > 0 || (data[pos + 1] & 64) > 0 || (data[pos] & 1) > 0 || (data[pos] & 2) > 0 || (data[pos] & 4) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            #endregion

            
            // Current temperature is a signed word in tenths. It is kept in dTemper as well as
            // shown, because the graph needs the numeric value.
            pos = CalAddress.mGetConverterAddressPos(211 + nOffset);     //온도
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemper = temp2 * 0.1;
            strTemp = dTemper.ToString() + "℃";
            UpdateTextBlock(curTemper, strTemp);


            // Current humidity is also read signed in tenths and kept in dHumid for the graph.
            pos = CalAddress.mGetConverterAddressPos(212 + nOffset);     //습도
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dHumid = temp2 * 0.1;
            strTemp = dHumid.ToString() + "%";
            UpdateTextBlock(curHumid, strTemp);

            // Humidifier current in tenths of an ampere. For example, raw 42 shows as 4.2A.
            pos = CalAddress.mGetConverterAddressPos(213 + nOffset);     //가습전류
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemp = temp2 * 0.1;
            strTemp = dTemp.ToString() + "A";
            UpdateTextBlock(curHumidCurrent, strTemp);

            // Analog output levels 1 to 4 are the raw low bytes shown as percent, with no scaling.
            pos = CalAddress.mGetConverterAddressPos(222 + nOffset) + 1;     //A01
            strTemp =  data[pos] .ToString() + "%";
            UpdateTextBlock(txtAO1, strTemp);

            pos = CalAddress.mGetConverterAddressPos(223 + nOffset) + 1;     //A02
            strTemp = data[pos].ToString() + "%";
            UpdateTextBlock(txtAO2, strTemp);

            pos = CalAddress.mGetConverterAddressPos(224 + nOffset) + 1;     //A03
            strTemp = data[pos].ToString() + "%";
            UpdateTextBlock(txtAO3, strTemp);

            pos = CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;     //A04
            strTemp = data[pos].ToString() + "%";
            UpdateTextBlock(txtAO4, strTemp);

            //원격정지
            pos = CalAddress.mGetConverterAddressPos(214 + nOffset) + 1;     //원격정지
            // A nonzero remote-stop flag starts the blink. A zero flag stops the timer and hides
            // the text, so it cannot be left in its visible phase.
            if (data[pos] > 0)
            {
                // The check leaves a timer that is already blinking alone on repeated updates.
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            //할론정지
            pos = CalAddress.mGetConverterAddressPos(215 + nOffset) + 1;     //하론정지
            // Halon stop uses the same start, stop and hide logic with its own timer and text
            // block.
            if (data[pos] > 0)
            {
                if (!tFlickerHaronStop.IsEnabled)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // Run mode: 0 isothermal and isohumidity, 1 cooling, 2 heating, 3 dehumidify and 4 air
            // blow. These are the same keys btnSetupMode_Click offers.
            pos = CalAddress.mGetConverterAddressPos(309 + nOffset) + 1;     //운전모드
            if (data[pos] == 0)
            {
                strTemp = Res2Str("isothermal_isohumidity");
            }
            else if (data[pos] == 1)
            {
                strTemp = Res2Str("cooling_mode");
            }
            else if (data[pos] == 2)
            {
                strTemp = Res2Str("heating_mode");
            }
            else if (data[pos] == 3)
            {
                strTemp = Res2Str("dehumi_mode");
            }
            else if (data[pos] == 4)
            {
                strTemp = Res2Str("air_blow_mode"); 
            }
            UpdateTextBlock(txtSetupMode, strTemp);

            // Air blow output setting as a raw percent. Its dialog accepts 0 to 100 with scale
            // 1.0.
            pos = CalAddress.mGetConverterAddressPos(310 + nOffset) + 1;     //배풍설정출력
            strTemp = data[pos].ToString() + "%";
            UpdateTextBlock(txtSetupAirblowOut, strTemp);

        

            // The schedule flag is a signed word. Any nonzero value shows used and makes the
            // bdSchedule panel visible, and 0 hides it.
            pos = CalAddress.mGetConverterAddressPos(313 + nOffset);     //스케쥴 사용
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            if (temp2 == 0)
            {
                strTemp = Res2Str("unused");
                ShowControl(bdSchedule, false);
            }
            else
            {
                strTemp = Res2Str("used");
                ShowControl(bdSchedule, true);
            }
            UpdateTextBlock(txtSchedule, strTemp);



            // Compressor hunting count: 0 shows OFF, otherwise the count with a fixed Korean
            // suffix.
            pos = CalAddress.mGetConverterAddressPos(348 + nOffset) + 1;    //콤프 헌팅 설정
            if (data[pos] == 0)
                strTemp = "OFF";
            else
                strTemp = data[pos].ToString() + "회";
            UpdateTextBlock(txtSetupCompHunting, strTemp);

            // Remaining run time and remaining delay time (216 and 217) are single bytes in
            // seconds, shown without an unused case.
            pos = CalAddress.mGetConverterAddressPos(216 + nOffset) + 1;        //운전잔여시간
            strTemp = data[pos].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingtime, strTemp);

            pos = CalAddress.mGetConverterAddressPos(217 + nOffset) + 1;        //운전잔여시간
            strTemp = data[pos].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingdelaytime, strTemp);

            // Compressor delay: 0 shows unused, other values are seconds from one byte.
            pos = CalAddress.mGetConverterAddressPos(350 + nOffset) + 1;        //콤프지연기능 설정
            if (data[pos] == 0)
                strTemp = Res2Str("unused");
            else
                strTemp = data[pos].ToString() + Res2Str("sec");
            UpdateTextBlock(txtcompdelay, strTemp);

            // Lower limit for the set temperature during dehumidify, signed tenths.
            // btnSetupTemper_Click reads the same value from recent_data[151] as its minimum.
            pos = CalAddress.mGetConverterAddressPos(351 + nOffset);     //제습운전시 설정온도 하한
            CalAddress.mSet2ByteData(data, temp, pos);
            temp2 = BitConverter.ToInt16(temp, 0);
            dTemp = temp2 * 0.1;
            strTemp = dTemp.ToString() + "℃";
            UpdateTextBlock(txttempersetlower, strTemp);

            // DI11 input mode: 0 is remote and 1 is humidify.
            pos = CalAddress.mGetConverterAddressPos(349 + nOffset) + 1;        //DI11 입력모드
            if (data[pos] == 0)
                strTemp = Res2Str("remote");
            else if (data[pos] == 1)
                strTemp = Res2Str("humidify");
            UpdateTextBlock(txtSetupDI11InPut, strTemp);

            // Contact setting word 275, read without nOffset: a set bit shows N.C and a clear bit
            // N.O. The low byte gives word bits 1 to 128. High byte bits 1, 2 and 4 are word bits
            // 256, 512 and 1024, the masks used by btnInputContact9 to btnInputContact11.
            pos = CalAddress.mGetConverterAddressPos(275);              //접점설정
            UpdateTextBlock(txtCPHalon, (data[pos+1] & 1)> 0 ? "N.C":"N.O");
            UpdateTextBlock(txtCPAirblower, (data[pos+1] & 2) > 0 ? "N.C":"N.O");
            UpdateTextBlock(txtCPComp1, (data[pos+1] & 4) >0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP1, (data[pos+1] & 8) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP1, (data[pos+1] & 16) >0 ?  "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, (data[pos+1] & 32) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP2, (data[pos+1] & 64) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP2, (data[pos+1] & 128) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, (data[pos] & 1) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWL, (data[pos] & 2) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumi, (data[pos] & 4) > 0 ? "N.C" : "N.O");




            #region 실시간 그래프
            // The graph update comes last, so it uses the temperature and humidity decoded from
            // this same buffer.
            UpdateRealtimeGraph(dTemper, dHumid);
            #endregion

        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Always posts to the plotter's dispatcher with BeginInvoke, even when already on the UI
        /// thread. The method returns before the point is added.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }
        /// <summary>
        /// Trims old points from both series, skips the update when the clock has not moved past
        /// the newest point, and then adds one point to each series. It touches the
        /// ObservableCollections, so it runs on the plotter's dispatcher through
        /// UpdateRealtimeGraph.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // Captured once so both series get the same timestamp. The age checks below read
            // DateTime.Now again on each pass.
            System.DateTime current_time = DateTime.Now;
            RealtimeGraphItem rt = default;
            try
            {
                //이전값 제거
                while (true)
                {
                    // Removes the oldest points while they are older than RealtimeGraphWidth times
                    // 60 seconds. A width of 10 gives a 600-second window. Points are added in
                    // time order, so the first point inside the window ends the loop.
                    if (rtgraph_col1.Count > 0)
                    {
                        rt = rtgraph_col1[0];
                        if ((DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // The humidity series is trimmed the same way, separately, so each series' own
                // front entries decide when it stops.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rt = rtgraph_col2[0];
                        if ((DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                //시간이 얼마 차이 안나면 터치 안함
                if (rtgraph_col1.Count > 0)
                {
                    // Only the temperature series' last point is checked. If the current time is
                    // not later than that point, both adds are skipped, which keeps the two series
                    // the same length.
                    rt = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (current_time <= rt.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = current_time, Rate = value1 });   //온도
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = current_time, Rate = value2 });   //습도
            }
            catch (Exception e)
            {
                // Any exception is logged with its stack trace and not rethrown, so the graph
                // keeps the points it already had.
                Logging.PrintLog("DV_SELRALOR2_V113::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }


        /// <summary>
        /// Shows an error box and returns when no controller is attached. Otherwise it asks the
        /// base view to change the power bit on register 244.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller==null)
            {
                MessageBox.Show(this.Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // In these handlers the recent_data index is the register number minus 200, so 244
            // pairs with recent_data[44]. The mask 1 is the run bit UpdateUI reads from the same
            // word.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], (ushort)1);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The lower bound comes from register 351, scaled by 0.1. A raw 200 there gives a
            // range text ending in 20~85.0℃ and a minimum of 20.
            string strRange = String.Format("{0}:{1}~85.0℃", Res2Str("range"), controller.recent_data[151]*0.1);
            // The factor 10.0 is the reverse of the 0.1 scale UpdateUI applies to register 246,
            // converting between the shown value and raw tenths.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)246, 10.0, strRange, controller.recent_data[151]*0.1, 85.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0~99.9%", Res2Str("range"));
            // Set humidity accepts 0 to 99.9% and uses the same tenths factor as the display of
            // register 247.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", (ushort)247, 10.0, strRange, 0, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~9.9℃", Res2Str("range"));
            // The deviation dialogs from 248 to 251 accept 0.1 to 9.9. At factor 10 that is raw 1
            // to 99, inside the single byte UpdateUI reads.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", (ushort)248, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", (ushort)249, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", (ushort)250, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", (ushort)251, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            // The keys 0 to 4 match the run-mode decode of register 309 in UpdateUI. The current
            // raw value comes from recent_data[109].
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("isothermal_isohumidity"));
            item.Add(1, Res2Str("cooling_mode"));
            item.Add(2, Res2Str("heating_mode"));
            item.Add(3, Res2Str("dehumi_mode"));
            item.Add(4, Res2Str("air_blow_mode"));
            SetupControllerListValue(Res2Str("set_mode"), controller.recent_data[109], (ushort)309, true, item);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The trailing arguments pass the raw value 0 that UpdateUI shows as unused, the label
            // for it, and whether the current raw value already equals it.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), (ushort)252, 1.0, strRange, 1, 250,true,0, Res2Str("unused"),controller.recent_data[52] == 0);
        }


        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)253, 1.0, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)254, 1.0, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }
        
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), (ushort)255, 1.0, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Humidify delay register 307 pairs with recent_data[107], following the minus 200
            // rule.
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumiDelay.Text, Res2Str("sec"), (ushort)307, 1.0, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The pump-down dialog writes register 256, the value UpdateUI shows in
            // txtSetupPumpDown.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)256, 1.0, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }
       
        private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            // The dehumidify start temperatures (257 and 308) go through the parameter-setup
            // variant with a -20 to 85 range in tenths.
            ParameterSetupControllerValue(Res2Str("dehumi_low_temper"), txtSetupDehumidLowTemper.Text, "℃", (ushort)257, 10.0, strRange, -20, 85.0);
        }

        private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_high_temper"), txtSetupDehumidHighTemper.Text, "℃", (ushort)308, 10.0, strRange, -20, 85.0);
        }

        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, "OFF");
            item.Add(1, Res2Str("electrode"));
            item.Add(2, Res2Str("heat_type"));
            // Keys 0, 1 and 2 match how UpdateUI decodes register 279: OFF, electrode and heat
            // type.
            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[79], (ushort)279, true, item);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("proportion"));
            // Cooling step choices stop at 3 for proportional, the same limit UpdateUI decodes for
            // register 280.
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[80], (ushort)280, true, item);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("step3"));
            item.Add(4, Res2Str("step4"));
            item.Add(5, Res2Str("step5"));
            item.Add(6, Res2Str("proportion"));
            // Heating step offers 1 to 5 steps and 6 for proportional, matching the decode of
            // register 283.
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[83], (ushort)283, true, item);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("step1"));
            item.Add(2, Res2Str("step2"));
            item.Add(3, Res2Str("proportion"));
            // Humidify step offers the same 0 to 3 range as the cooling step, for register 284.
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[84], (ushort)284, true, item);
        }

        private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("cooling_defrost"));
            item.Add(2, Res2Str("heating_defrost"));
            // A new value here changes bMode only after the next UpdateUI reads register 281 back.
            // Until then, the step dialog still uses the old mode.
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[81], (ushort)281, true, item);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item;
            // The list depends on the dehumidify type last read by UpdateUI: 0 to 3 for cooling
            // and 0 to 6 for heating. When bMode is UNUSERD, neither branch runs and no dialog
            // opens.
            if (bMode == MODE.COOLING)
            {
                item = new SetupWindows.ListValueItems();
                item.Add(0, Res2Str("unused"));
                item.Add(1, Res2Str("step1"));
                item.Add(2, Res2Str("step2"));
                item.Add(3, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], (ushort)282, true, item);
            }
            else if (bMode == MODE.HEATING)
            {
                // Heating-type dehumidify gets the five-step list, matching the wider decode of
                // register 282 in UpdateUI.
                item = new SetupWindows.ListValueItems();
                item.Add(0, Res2Str("unused"));
                item.Add(1, Res2Str("step1"));
                item.Add(2, Res2Str("step2"));
                item.Add(3, Res2Str("step3"));
                item.Add(4, Res2Str("step4"));
                item.Add(5, Res2Str("step5"));
                item.Add(6, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], (ushort)282, true, item);

            }
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("seq_shift"));
            item.Add(1, Res2Str("integral_shift"));
            // The shift dialogs for 285, 286 and 306 all offer sequential (0) and integral (1)
            // shift.
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[85], (ushort)285, true, item);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("seq_shift"));
            item.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[86], (ushort)286, true, item);
        }

        private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("seq_shift"));
            item.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[106], (ushort)306, true, item);


        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));
            // Humidity check during cooling has only the two choices unused (0) and used (1).
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[104], (ushort)304, true, item);
        }


        private void btnSetupAirblowOut_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0~100%", Res2Str("range"));
            // Air blow output uses factor 1.0, so the entered percent is written as is.
            SetupControllerValue(Res2Str("airblow_out"), txtSetupAirblowOut.Text, "%", (ushort)310, 1.0, strRange, 0, 100);
        }
        private void btnSetupCompHunting_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:0~20회", Res2Str("range"));
            // Here the special value 0 is labelled OFF, the same text UpdateUI shows for a zero
            // hunting count.
            SetupControllerValue_SingleMatchedValue("콤프 헌팅", txtSetupCompHunting.Text, "회", (ushort)348, 1.0, strRange, 0, 20,true,0,"OFF",controller.recent_data[148]== 0);
        }
        private void btnDI11Input_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("remote"));
            item.Add(1, Res2Str("humidify"));
            
            // Keys 0 and 1 match how UpdateUI decodes DI11 as remote or humidify.
            SetupControllerListValue("DI11 입력모드", controller.recent_data[149], (ushort)349, true, item);
        }        


        private void btnCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Compressor delay passes a minimum of 0, with 0 mapped to the unused label.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtcompdelay.Text, Res2Str("sec"), (ushort)350, 1.0, strRange, 0, 250,true,0,Res2Str("unused"),controller.recent_data[150] == 0);
        }

        private void btnTempersetlower_Click(object sender, RoutedEventArgs e)
        {

            // This setting is display only. The click always shows an error box and writes
            // nothing.
            MessageBox.Show(" 제어 불가 ", Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            // Alarm delays 262 to 272 go through the same variant with a 0 to 600 range and 0 as
            // the unused value. Each reads its current value from the matching recent_data index.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonTime.Text, Res2Str("sec"), (ushort)262, 1.0, strRange, 0, 600,true,0,Res2Str("unused"),controller.recent_data[62] == 0);
        }

        private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAirblowTime.Text, Res2Str("sec"), (ushort)263, 1.0, strRange, 0, 600,true,0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

        private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Time.Text, Res2Str("sec"), (ushort)264, 1.0, strRange, 0, 600,true,0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

        private void btnSetupLP1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP1Time.Text, Res2Str("sec"), (ushort)265, 1.0, strRange, 0, 600,true,0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

        private void btnSetupHP1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHP1Time.Text, Res2Str("sec"), (ushort)266, 1.0, strRange, 0, 600,true,0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

        private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Time.Text, Res2Str("sec"), (ushort)267, 1.0, strRange, 0, 600,true,0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

        private void btnSetupLP2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP2Time.Text, Res2Str("sec"), (ushort)268, 1.0, strRange, 0, 600,true,0, Res2Str("unused"), controller.recent_data[68] == 0);
        }

        private void btnSetupHP2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHP2Time.Text, Res2Str("sec"), (ushort)269, 1.0, strRange, 0, 600,true,0, Res2Str("unused"), controller.recent_data[69] == 0);
        }

        private void btnSetupHeaterTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeaterTime.Text, Res2Str("sec"), (ushort)270, 1.0, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[70] == 0);
        }

        private void btnSetupWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeak.Text, Res2Str("sec"), (ushort)271, 1.0, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), (ushort)272, 1.0, strRange, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[72] == 0);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            // The minimum -20.1 times the factor 10 is -201, the raw value UpdateUI shows as
            // unused. So the bottom of the range is how this alarm gets switched off.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", (ushort)300, 10.0, strRange, -20.1, 80.0,true,-201, Res2Str("unused"), controller.recent_data[100] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            // The low temperature alarm uses the same -201 unused value on register 302.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)302, 10.0, strRange, -20.1, 80.0,true, -201, Res2Str("unused"), controller.recent_data[102] == -201);
        }

        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-0.1~99.9%", Res2Str("range"));
            // For humidity alarms, the minimum -0.1 times 10 gives raw -1, the unused value
            // UpdateUI checks for on registers 301 and 303.
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumid.Text, "%", (ushort)301, 10.0, strRange, -0.1, 99.9,true, -1, Res2Str("unused"), controller.recent_data[101] == -1);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupLowHumid.Text, "%", (ushort)303, 10.0, strRange, -0.1, 99.9,true, -1, Res2Str("unused"), controller.recent_data[103] == -1);
        }

        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, "220V");
            item.Add(1, "380V");
            item.Add(2, "400V");
            item.Add(3, "440V");
            // Keys 0 to 3 are the same voltage codes UpdateUI turns into 220V, 380V, 400V and
            // 440V.
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[76], (ushort)276, true, item);
        }

        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:2~45Kg", Res2Str("range"));
            // Capacity 2 to 45 kg with factor 1.0, so the number is written unscaled.
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", (ushort)277, 1.0, strRange, 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count"));
            // Drain count 7 to 15 with factor 1.0.
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), (ushort)278, 1.0, strRange, 7, 15);
        }

        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            // The correction dialogs from 346 to 347 and 261 accept -9.9 to 9.9 in tenths, so raw
            // values run from -99 to 99 as signed words.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", (ushort)346, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-9.9~9.9%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", (ushort)347, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = String.Format("{0}:-9.9~9.9A", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", (ushort)261, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cooling_prop"));
            item.Add(1, Res2Str("heating_prop"));
            item.Add(2, Res2Str("humi_prop"));
            item.Add(3, Res2Str("air_blow_prop"));
            item.Add(4, Res2Str("temper_prop"));
            item.Add(5, Res2Str("humidity_prop"));
            // Each AO dialog offers the six assignments UpdateUI decodes, with AO1 to AO4 on
            // registers 287 to 290 and recent_data[87] to [90].
            SetupControllerListValue("AO1", controller.recent_data[87], (ushort)287, true, item);
        }

        private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cooling_prop"));
            item.Add(1, Res2Str("heating_prop"));
            item.Add(2, Res2Str("humi_prop"));
            item.Add(3, Res2Str("air_blow_prop"));
            item.Add(4, Res2Str("temper_prop"));
            item.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO2", controller.recent_data[88], (ushort)288, true, item);
        }

        private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cooling_prop"));
            item.Add(1, Res2Str("heating_prop"));
            item.Add(2, Res2Str("humi_prop"));
            item.Add(3, Res2Str("air_blow_prop"));
            item.Add(4, Res2Str("temper_prop"));
            item.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO3", controller.recent_data[89], (ushort)289, true, item);
        }

        private void btnSetupAo4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("cooling_prop"));
            item.Add(1, Res2Str("heating_prop"));
            item.Add(2, Res2Str("humi_prop"));
            item.Add(3, Res2Str("air_blow_prop"));
            item.Add(4, Res2Str("temper_prop"));
            item.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO4", controller.recent_data[90], (ushort)290, true, item);
        }

        /// <summary>
        /// Each contact button passes word 275, one bit mask (as both arguments) and the N.C and
        /// N.O labels UpdateUI uses for that bit. Buttons 1 to 11 use masks 1 to 1024, doubling
        /// each time.
        /// </summary>
        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 1;
            SettingBitValue2(sender, uWordAddr,uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 2;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact3_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 4;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 8;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 16;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 32;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 64;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 128;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact9_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            // Mask 256 is the first bit of the high byte. UpdateUI shows it by testing bit 1 of
            // data[pos].
            ushort uBitValue = 256;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact10_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 512;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }

        private void btnInputContact11_Click(object sender, RoutedEventArgs e)
        {
            ushort uWordAddr = 275;
            ushort uBitValue = 1024;
            SettingBitValue2(sender, uWordAddr, uBitValue, uBitValue, "N.C", "N.O");
        }




        /// <summary>
        /// Always posts the style change to the border's dispatcher with BeginInvoke, so it takes
        /// effect after this call returns, even on the UI thread.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(this.SetAirConStateCall), bd,bAirContate);
        }

        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Picks one of the two cached styles. If Init did not find a resource, the border's style
        /// is set to null.
        /// </summary>
        void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }



        /// <summary>
        /// Toggles txtRemoteStop on each one-second tick. UpdateUI hides it when it stops the
        /// timer.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// Toggles txtHaronStop the same way for the halon stop flag.
        /// </summary>
        void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }



        /// <summary>
        /// Opens the schedule window as a modal dialog owned by the main window and hands it the
        /// same controller. ShowDialog blocks this handler until the window closes.
        /// </summary>
        private void btnScheduleSetting_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.AIRCONCOTRAN_V100.SetupWnd_AIRCON_RALVITIX_V100 wnd = new SetupWindows.AIRCONCOTRAN_V100.SetupWnd_AIRCON_RALVITIX_V100();
            wnd.Owner = Application.Current.MainWindow;

            wnd.controller = controller;
            wnd.ShowDialog();

        }


        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems item = new SetupWindows.ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("used"));
            // Keys 0 and 1 match how UpdateUI shows register 313. A nonzero value also shows the
            // schedule panel on the next update.
            SetupControllerListValue("스케줄 사용유무", controller.recent_data[113], (ushort)313, true, item);
        }

        /// <summary>
        /// Initialize every creature related with real-time datas to default values
        /// </summary>
        public override void InitializeUI()
        {
            // Stops every mimic animation at once, then resets the state borders, readings and
            // lamps that UpdateUI fills, so the view shows no stale data.
            RunAnimation(ani, false);

            // These border resets go through SetAirConState, so they are queued on the dispatcher
            // like the updates.
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);
            
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");
            // Passing value 0 with mask 0 means no bit can be set, so each output lamp takes its
            // off image.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);

            UpdateTextBlock(txtComp1AccumTime,   "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDehumidHighTemper, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDehumidType, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupHumidSwitching, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupAirblowTime, "");
            UpdateTextBlock(txtSetupComp1Time, "");
            UpdateTextBlock(txtSetupComp2Time, "");
            UpdateTextBlock(txtSetupHeaterTime, "");
            UpdateTextBlock(txtSetupWaterLeak, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumid, "");
            UpdateTextBlock(txtSetupLowHumid, "");
            UpdateTextBlock(txtSetupLP1Time, "");
            UpdateTextBlock(txtSetupHP1Time, "");
            UpdateTextBlock(txtSetupLP2Time, "");
            UpdateTextBlock(txtSetupHP2Time, "");
            UpdateTextBlock(txtSchedule, "");
            // Alarm lamps are reset with the same zero value and mask through SetLEDForSystem.
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnAmpereLack);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
            SetLEDForSystem(0, 0, imgWarnWaterHumid);
            SetLEDForSystem(0, 0, imgWarnLP1unstable);
            SetLEDForSystem(0, 0, imgWarnLP2unstable);
            SetLEDForSystem(0, 0, imgWarnLP1Ckeck);
            SetLEDForSystem(0, 0, imgWarnHP1Ckeck);
            SetLEDForSystem(0, 0, imgWarnLP2Ckeck);
            SetLEDForSystem(0, 0, imgWarnHP2Ckeck);

            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");
            UpdateTextBlock(txtSetupAo1, "");
            UpdateTextBlock(txtSetupAo2, "");
            UpdateTextBlock(txtSetupAo3, "");
            UpdateTextBlock(txtSetupAo4, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            
            #region 접점설정 비활성화
            // Contact setting texts are cleared to empty, so neither N.C nor N.O is shown until
            // the next update.
            UpdateTextBlock(txtCPHalon, "");
            UpdateTextBlock(txtCPAirblower, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");

            UpdateTextBlock(txtCPHeating, "");
            UpdateTextBlock(txtCPHumi, "");
            UpdateTextBlock(txtCPWL, "");

            UpdateTextBlock(txtLP1, "");
            UpdateTextBlock(txtHP1, "");
            UpdateTextBlock(txtLP2, "");
            UpdateTextBlock(txtHP2, "");
            #endregion

            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupAirblowOut, "");
            UpdateTextBlock(txtSetupCompHunting, "");
            UpdateTextBlock(txtremainingtime, "");
            UpdateTextBlock(txtremainingdelaytime, "");
            UpdateTextBlock(txtcompdelay, "");
            UpdateTextBlock(txttempersetlower, "");
            UpdateTextBlock(txtSetupDI11InPut, "");

            // A value and mask of 0 put the power button into its not-running image.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
