/*
 * Detail screen for one controller with a gas sensor, optional TVOC or temperature/humidity
 * sensors, and two analog outputs. UpdateUI hands each raw data frame to the model taken from the
 * XAML resources. It then queues UpdateRealtimeGraph on the plotter's dispatcher, which drops
 * samples that have aged out, appends one sample to each of four series and rebuilds the visible
 * line graphs from the model's Additionalsensor choice. The click handlers open setup dialogs
 * through base-class or manager helpers, passing a register number, a scale and an allowed range.
 * GetTitle and GetCurValue read the caption and current value out of the clicked button.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    public partial class DV_GSSTGDXXV100 : BaseDetailView
    {

        /// <summary>
        /// Line colours indexed like the four series: 0 gas (red), 1 TVOC (green), 2 temperature
        /// (blue), 3 humidity (orange).
        /// </summary>
        Color[] rt_colors = null;

        #region --- Constructor & Initolizer ---
        /// <summary>
        /// Comes from the "model" resource in Init, so it is set only after InitializeComponent has
        /// loaded the resources.
        /// </summary>
        DV_GSSTGDXXV100Model model = null;

        /// <summary>
        /// The four series grow by one point per graph update, all with the same timestamp, and
        /// each is trimmed to the time window on its own.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;        /** 리얼타임그라프자료1 수집기 */
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;        /** 리얼타임그라프자료2 수집기 */
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;        /** 리얼타임그라프자료3 수집기 */
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;        /** 리얼타임그라프자료4 수집기 */

		/// <summary>
		/// Without a controller, UpdateUI returns at once, so the model and graph never update.
		/// </summary>
		public DV_GSSTGDXXV100()
		{
			InitializeComponent();
		    Init();
        }

        /// <summary>
        /// The controller is stored before Init and its name is shown in the header text block.
        /// </summary>
        public DV_GSSTGDXXV100(Controller ctrl)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controller.Name);
            Init();
        }

        private void Init()
        {
            model = this.Resources["model"] as DV_GSSTGDXXV100Model;

            // The size of 4 matches the four series; UpdateRealtimeGraph reads indexes 0 to 3.
            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(255, 127, 0);  //이렇게 해도 된다

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // These first four graphs are temporary; the first update that adds a sample removes
            // them and adds a set chosen by the Additionalsensor setting.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("gas"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "TVOC");     //TVOC
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("temper"));     //Temp
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));     //RH
        }

        /// <summary>
        /// The data source wraps the live collection, so points later added to or removed from it
        /// are plotted. X is the sample time mapped through dateAxis, and Y is Rate cast to double.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> res = new EnumerableDataSource<RealtimeGraphItem>(rates);
            res.SetXMapping(c => dateAxis.ConvertToDouble(c.Date));
            res.SetYMapping(c => (double)c.Rate);
            return res;
        }

        /// <summary>
        /// The model is updated on the calling thread. The graph work is posted with BeginInvoke,
        /// so the series collections and plotter children are only touched on the plotter's
        /// dispatcher thread.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (controller == null) return;
            model.Update(data);
            // BeginInvoke returns without waiting, so the redraw can run after UpdateUI has
            // returned and may read model values from a later frame.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

        private delegate void UpdateRealtimGraphDelegate();
        private void UpdateRealtimeGraph()
        {
            // now is read once so all four new points share one timestamp. The trimming loops
            // below read DateTime.Now again on each pass.
            DateTime now = DateTime.Now;
            // Any exception while trimming, adding or redrawing is caught and ignored below, so
            // the graph can be left half updated for that tick.
            try
            {
                //실시간자료의 길이를 제거.
                while (true)
                {
                    // Points are appended in time order, so only the head is checked: it is
                    // removed while it is older than RealtimeGraphWidth minutes. For example, with
                    // a width of 10, anything older than 600 seconds goes, and the loop stops at
                    // the first newer point.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col1[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }
                // Same trimming for the TVOC series.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col2[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }
                // Same trimming for the temperature series.
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col3[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }
                // Same trimming for the humidity series.
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem rgi = rtgraph_col4[0];
                        if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                        break;
                }

                // If the newest gas point is not older than now, as with two updates in the same
                // clock tick or a clock set back, the method returns without adding points or
                // redrawing. Only the gas series is checked, because all four always receive a
                // point together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= rgi.Date)
                    {
                        return;
                    }
                }

                //새로운 자료 삽입
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.dCurrentGas });
                // The TVOC, temperature and humidity series keep collecting even when their graphs
                // are hidden, so switching the sensor setting shows their recent history.
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.dCurrentTVOC });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.dCurrentTemp });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = model.dCurrentHumi });

                //이전 그라프를 지우고 새로 그리기
                if (model.Additionalsensor==Res2Str("unused") || model.Additionalsensor == Res2Str("temp_humi") || model.Additionalsensor == "TVOC")
                {
                    // Children are walked backwards so that removing one does not shift the index
                    // of any child not yet visited. Only children whose type name is LineGraph are
                    // removed, so axes and other plotter parts stay. This removal runs only when
                    // Additionalsensor equals one of the three strings tested above.
                    for (int i = realtimePlotter.Children.Count - 1; i >= 0; i--)
                    {
                        string name = realtimePlotter.Children[i].GetType().Name;
                        if (name == "LineGraph")
                        {
                            realtimePlotter.Children.Remove(realtimePlotter.Children[i]);
                        }
                    }
                }


                // Graph set by sensor choice: "unused" shows gas only, "temp_humi" shows gas,
                // temperature and humidity, and any other value shows gas and TVOC. The gas line
                // is labelled with model.GasSensorType.
                if (model.Additionalsensor == Res2Str("unused"))
                {
                    //가스.
                    realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2,model.GasSensorType);
                }
                else if (model.Additionalsensor == Res2Str("temp_humi"))
                {
                    //가스.
                    realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2,model.GasSensorType);     //가스
                    realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("temper"));
                    realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("humi"));
                }
                else
                {
                    //가스.
                    realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, model.GasSensorType);     
                    // This branch also covers values of Additionalsensor that match none of the
                    // strings.
                    realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "TVOC"); 
                }
            }
            catch (Exception)
            {
            }
        }




        /// <summary>
        /// Resets the model's displayed state; the graph series are left unchanged.
        /// </summary>
        public override void InitializeUI()
        {
            model.Init();
        }

        #endregion



        /// <summary>
        /// List values 0 to 2 choose the gas type. In the handlers here, the register written is
        /// 200 plus the recent_data index that gives the current value (36 and 236).
        /// </summary>
        private void btnGasSensorType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "NH3");
            items.Add(1, "H2S");
            items.Add(2, "CO");

            SetupControllerListValue(sender, controller.recent_data[36], (ushort)236, false, items);
        }

        /// <summary>
        /// Same pattern for the extra-sensor selection: recent_data[37], register 237.
        /// </summary>
        private void btnAdditionalsensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temp_humi"));
            items.Add(2, "TVOC");

            SetupControllerListValue(sender, controller.recent_data[37], (ushort)237, false, items);
        }

        /// <summary>
        /// TVOC unit codes 0 to 2, recent_data[38], register 238.
        /// </summary>
        private void btnTVOCUnit_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "ppb");
            items.Add(1, "ppm");
            items.Add(2, "㎍");

            SetupControllerListValue(sender, controller.recent_data[38], (ushort)238, false, items);
        }

        private void btnGasCor_Click(object sender, RoutedEventArgs e)
        {
            // The gas limits follow the model's multiplier. For example, a GasMultiply of 0.1
            // gives a range of -20 to 20ppm. GasSetMultiply is passed as the scale.
            double maxv = 200 * model.GasMultiply;
            double minv = -200 * model.GasMultiply;
            string szRange = string.Format("{0}:{1} ~ {2}ppm", Res2Str("range"),minv, maxv);
            SetupControllerValue(sender, "ppm", (ushort)240, model.GasSetMultiply, szRange,minv,maxv);
        }

        private void btnTVOCCor_Click(object sender, RoutedEventArgs e)
        {
            // TVOC offset uses a fixed range with scale 1, unlike gas.
            string szRange = string.Format("{0}:-200 ~ 200ppm", Res2Str("range"));
            SetupControllerValue(sender, "ppm", (ushort)241, 1, szRange, -200, 200);
        }

        private void btnTempCor_Click(object sender, RoutedEventArgs e)
        {
            // Temperature and humidity offsets use scale 10 with a one-decimal range of -9.9 to
            // 9.9.
            string szRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", (ushort)242, 10, szRange, -9.9, 9.9);
        }

        private void btnHumiCor_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:-9.9 ~ 9.9%", Res2Str("range"));
            SetupControllerValue(sender, "%", (ushort)243, 10, szRange, -9.9, 9.9);
        }

        /// <summary>
        /// Slope corrections for gas, TVOC, temperature and humidity use registers 244 to 247, each
        /// at scale 1 and 0 to 300%.
        /// </summary>
        private void btnGasTiltCor_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0 ~ 300%", Res2Str("range"));
            SetupControllerValue(sender, "%", (ushort)244, 1, szRange, 0, 300);
        }

        private void btnTVOCTiltCor_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0 ~ 300%", Res2Str("range"));
            SetupControllerValue(sender, "%", (ushort)245, 1, szRange, 0, 300);
        }

        private void btnTempTiltCor_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0 ~ 300%", Res2Str("range"));
            SetupControllerValue(sender, "%", (ushort)246, 1, szRange, 0, 300);
        }

        private void btnHumiTiltCor_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0 ~ 300%", Res2Str("range"));
            SetupControllerValue(sender, "%", (ushort)247, 1, szRange, 0, 300);
        }

        private void btnGasHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            double maxv = 1000 * model.GasMultiply;
            double minv = 1 * model.GasMultiply;
            string szRange = string.Format("{0}:{1} ~ {2}ppm", Res2Str("range"),minv, maxv);
            // The single-matched variant offers a special value, 0 here, shown as "unused". The
            // last argument is true when the stored value already equals that value. Gas alarm
            // limits run from 1 to 1000 times GasMultiply, so 0 is outside the normal range.
            SetupControllerValue_SingleMatchedValue(sender, "ppm", (ushort)248, model.GasSetMultiply, szRange,minv,maxv,false,0,Res2Str("unused"), controller.recent_data[48]==0);
        }

        private void btnTVOCHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"),model.TVOCUnit);
            // TVOC goes through the manager's IntCDAB variant. Its upper limit of 270000 exceeds
            // 65535 and cannot fit a single 16-bit value. The TVOC record registers used below,
            // 261 and 263, are also two apart.
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB_SingleMatchedValue(controller, GetTitle(sender), GetCurValue(sender), model.TVOCUnit, 249, 1, szRange,0,270000,0, Res2Str("unused"), controller.recent_data[49]==0);
        }

        private void btnTempHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:-20.0 ~ 100.0℃", Res2Str("range"));
            // The temperature range -20 to 100 includes 0, so -201 is used as the "unused" value
            // instead, and the current state is tested against -201.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)251, 10, szRange,-20,100,false,-201,Res2Str("unused"), controller.recent_data[51]==-201);
        }

        private void btnHumiHighAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0.1 ~ 100.0%", Res2Str("range"));
            // Humidity starts at 0.1, so 0 can serve as the "unused" value.
            SetupControllerValue_SingleMatchedValue(sender, "%", (ushort)252, 10, szRange,0.1,100,false,0,Res2Str("unused"), controller.recent_data[52]==0);
        }

        /// <summary>
        /// Output source codes: 0 unused, 1 gas, 2 TVOC, 3 temperature, 4 humidity. AO1 uses
        /// register 253 and AO2 uses 254.
        /// </summary>
        private void btnAO1ControlType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("gas"));
            items.Add(2, "TVOC");
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[53], (ushort)253, false, items);
        }

        private void btnAO2ControlType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("gas"));
            items.Add(2, "TVOC");
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[54], (ushort)254, false, items);
        }

        private void btnAO1LowVoltage_Click(object sender, RoutedEventArgs e)
        {
            // Output voltage limits use registers 255 to 258 with scale 10 and 0.1 to 10.0V.
            string szRange = string.Format("{0}:0.1 ~ 10.0V", Res2Str("range"));
            SetupControllerValue(sender, "V", (ushort)255, 10, szRange,0.1, 10);
        }

        private void btnAO2LowVoltage_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0.1 ~ 10.0V", Res2Str("range"));
            SetupControllerValue(sender, "V", (ushort)256, 10, szRange,0.1, 10);
        }

        private void btnAO1HighVoltage_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0.1 ~ 10.0V", Res2Str("range"));
            SetupControllerValue(sender, "V", (ushort)257, 10, szRange,0.1, 10);
        }

        private void btnAO2HighVoltage_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0.1 ~ 10.0V", Res2Str("range"));
            SetupControllerValue(sender, "V", (ushort)258, 10, szRange,0.1, 10);
        }

        private void btnGasRecordLow_Click(object sender, RoutedEventArgs e)
        {
            // Gas record limits run from 0 to 1000 times GasMultiply; low is register 259 and high
            // is 260.
            double maxv = 1000 * model.GasMultiply;
            double minv = 0 * model.GasMultiply;
            string szRange = string.Format("{0}:{1} ~ {2}ppm", Res2Str("range"),minv, maxv);
            SetupControllerValue(sender, "ppm", (ushort)259, model.GasSetMultiply, szRange,minv,maxv);
        }

        private void btnGasRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            double maxv = 1000 * model.GasMultiply;
            double minv = 0 * model.GasMultiply;
            string szRange = string.Format("{0}:{1} ~ {2}ppm", Res2Str("range"),minv, maxv);
            SetupControllerValue(sender, "ppm", (ushort)260, model.GasSetMultiply, szRange,minv,maxv);
        }

        private void btnTVOCRecordLow_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"),model.TVOCUnit);
            // The TVOC record low uses the IntCDAB path without an "unused" option.
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), model.TVOCUnit, 261, 1, szRange,0,270000);
        }

        private void btnTVOCRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0 ~ 270000{1}", Res2Str("range"),model.TVOCUnit);
            XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), model.TVOCUnit, 263, 1, szRange,0,270000);
        }

        private void btnTempRecordLow_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:-20.0 ~ 100.0℃", Res2Str("range"));
            // Temperature record limits use registers 265 and 266 at scale 10.
            SetupControllerValue(sender, "℃", (ushort)265, 10, szRange,-20,100);
        }

        private void btnTempRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:-20.0 ~ 100.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", (ushort)266, 10, szRange,-20,100);
        }

        private void btnHumiRecordLow_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0.1 ~ 100.0%", Res2Str("range"));
            // Humidity record limits use registers 267 and 268 at scale 10.
            SetupControllerValue(sender, "%", (ushort)267, 10, szRange,0.1,100);
        }

        private void btnHumiRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            string szRange = string.Format("{0}:0.1 ~ 100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", (ushort)268, 10, szRange,0.1,100);
        }

        /// <summary>
        /// Expects the button's Content to be a StackPanel whose child 0 is a TextBlock holding the
        /// caption. Any other layout, such as a null from the casts or too few children, is caught
        /// and gives null.
        /// </summary>
        public String GetTitle(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[0]) as TextBlock).Text;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same layout assumption, but the current value is read from child 2, so the panel needs
        /// at least three children.
        /// </summary>
        public String GetCurValue(object btn)
        {
            try
            {
                return ((((btn as Button).Content as StackPanel).Children[2]) as TextBlock).Text;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
