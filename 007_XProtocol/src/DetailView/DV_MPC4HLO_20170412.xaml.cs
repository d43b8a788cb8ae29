/*
 * A WPF detail view for one controller that decodes each received byte frame through its model,
 * plots five of the decoded values over time on two plotters, and lets the user send new settings
 * back. Init, run by the Controller constructor, takes the model from the view's resources,
 * creates five observable collections and attaches each one to a plotter as a line graph. UpdateUI
 * hands the frame to the model, then queues two graph updates on the plotters' dispatchers; each
 * update drops points older than the configured window and appends one new point. The button
 * handlers build a choice list or a numeric range and pass it, with a fixed index, to the
 * base-class setup helpers.
 */
using Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// 제품 : MPC-4HLO(20170412)
    /// </summary>
    public partial class DV_MPC4HLO_20170412 : BaseDetailView
    {
        /// <summary>
        /// Not created here: Init takes it from the view's resources. It decodes frames and
        /// supplies the live values, units, scale and decimal counts that the graphs and setting
        /// handlers read.
        /// </summary>
        private DV_MPC4HLO_20210913Model model;
        /// <summary>
        /// One color per series; index 0 to 4 matches rtgraph_col1 to rtgraph_col5 in the
        /// AddLineGraph calls.
        /// </summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Series 1 to 3 belong to realtimePlotter and are trimmed and appended together in
        /// UpdateRealtimeGraphCall, so they always hold the same number of points with matching
        /// timestamps.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        /// <summary>
        /// Series 4 and 5 belong to realtimePlotter2 and are kept in step by
        /// UpdateRealtimeGraph2Call in the same way.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;

        /// <summary>
        /// Only builds the XAML. Init is not called here, so model and the collections stay null
        /// until the Controller overload is used; UpdateUI and InitializeUI need that overload
        /// first.
        /// </summary>
        public DV_MPC4HLO_20170412()
        {
            InitializeComponent();
        }

        public DV_MPC4HLO_20170412(Controller ctrl) : this()
        {
            // Set before Init because Init copies the controller's name into the model, and the
            // list handlers later read controller.recent_data.
            this.controller = ctrl;

            this.Init();
        }

        private void Init()
        {
            // This code then works on the instance declared under the "model" key in the view's
            // resources rather than on a new one.
            model = this.Resources["model"] as DV_MPC4HLO_20210913Model;
            // With no controller the model keeps its own default name.
            if (this.controller != null) model.ControllerName = this.controller.Name;

            this.rt_colors = new Color[5];
            this.rt_colors[0] = Color.FromRgb(247, 219, 2);
            this.rt_colors[1] = Color.FromRgb(195, 0, 16);
            this.rt_colors[2] = Color.FromRgb(146, 0, 51);
            this.rt_colors[3] = Color.FromRgb(47, 79, 126);
            this.rt_colors[4] = Color.FromRgb(37, 124, 123);

            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            // Each series is drawn with line width 2 and a localized legend label from Res2Str.
            // The three series listed first go on the first plotter.
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), this.rt_colors[0], 2, this.Res2Str("lp"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col2), this.rt_colors[1], 2, this.Res2Str("hp"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col3), this.rt_colors[2], 2, this.Res2Str("op"));
            // The two temperature series get a plotter of their own.
            this.realtimePlotter2.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col4), this.rt_colors[3], 2, this.Res2Str("lp_refrigerant_gas_temp"));
            this.realtimePlotter2.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col5), this.rt_colors[4], 2, this.Res2Str("hp_refrigerant_gas_temp"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            this.realtimePlotter2.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps the given collection as a plot source. X converts each item's Date through
        /// dateAxis so points sit on the date axis; Y is the item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var eds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            eds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            eds.SetYMapping(ci => ci.Rate);

            return eds;
        }

        #region Common Implemenation

        /// <summary>
        /// 데이터 수신시 호출되는 모니터링 뷰 데이터 연결 함수
        /// </summary>
        /// <param name="data">수신한 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // The model must be updated first so that LP, HP, OP and the two temperatures read
            // below come from this frame.
            model.Update(data);

            // Both calls only queue work and return at once, so the graphs change after UpdateUI
            // has finished; the values are passed as doubles and are fixed at this moment.
            this.UpdateRealtimeGraph(model.LP, model.HP, model.OP);
            this.UpdateRealtimeGraph2(model.LPRefrigerantGasTemp, model.HPRefrigerantGasTemp);
        }

        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            // The cast to a concrete delegate type lets the method group be passed to BeginInvoke
            // together with its three arguments.
            this.realtimePlotter.Dispatcher.BeginInvoke((UpdateRealtimGraphDelegate)(this.UpdateRealtimeGraphCall), value1, value2, value3);
        }

        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        private void UpdateRealtimeGraph2(double value1, double value2)
        {
            this.realtimePlotter2.Dispatcher.BeginInvoke((UpdateRealtimGraph2Delegate)(this.UpdateRealtimeGraph2Call), value1, value2);
        }

        delegate void UpdateRealtimGraph2Delegate(double value1, double value2);

        /// <summary>
        /// Runs on realtimePlotter's dispatcher. It first removes expired points, then appends one
        /// point per series stamped with a single shared time.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // Captured once so all three new points share one timestamp.
            var now = DateTime.Now;

            try
            {
                // Only the oldest point of series 1 is checked; series 2 and 3 are removed in
                // lockstep because they were appended together. With RealtimeGraphWidth 5 the
                // limit is 300 seconds: a point 301 s old is removed and the loop continues, while
                // one 299 s old stops the loop.
                while(rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[0];

                    // The age is measured against a fresh DateTime.Now, not against now.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0) this.rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0) this.rtgraph_col2.RemoveAt(0);
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0) this.rtgraph_col3.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // If the newest point is not older than now, for example two frames in the same
                // clock tick or a clock set back, the append is skipped so the X values keep
                // rising. The trim above has still taken effect.
                if (rtgraph_col1.Count > 0)
                {
                    var item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= item.Date)
                    {
                        return;
                    }
                }

                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                this.rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Same steps as UpdateRealtimeGraphCall for series 4 and 5, with series 4 as the timing
        /// reference.
        /// </summary>
        private void UpdateRealtimeGraph2Call(double value4, double value5)
        {
            var now = DateTime.Now;

            try
            {
                while (rtgraph_col4.Count > 0)
                {
                    var item = rtgraph_col4[0];

                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col4 != null && rtgraph_col4.Count > 0) this.rtgraph_col4.RemoveAt(0);
                        if (rtgraph_col5 != null && rtgraph_col5.Count > 0) this.rtgraph_col5.RemoveAt(0);
                    }
                    else
                    {
                        break;
                    }
                }

                // Same rule as in UpdateRealtimeGraphCall: skip the append unless now is later
                // than the newest point.
                if (rtgraph_col4.Count > 0)
                {
                    var item = rtgraph_col4[rtgraph_col4.Count - 1];
                    if (now <= item.Date)
                    {
                        return;
                    }
                }

                this.rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                this.rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
            }
            catch (Exception e)
            {

            }
        }

        /// <summary>
        /// Each key, 0 to 3, is the value that stands for the unit shown next to it. Index 21 is
        /// used both to read the current value from recent_data and as the target passed to the
        /// helper.
        /// </summary>
        private void btnSetting_PressureUnit_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, "㎏f");
            list.Add(1, "bar");
            list.Add(2, "㎫");
            list.Add(3, "psi");

            SetupControllerListValue(sender, this.controller.recent_data[21], 21, false, list);
        }

        /// <summary>
        /// Keys 0 to 6 map to the listed gas names; the current choice is read from recent_data at
        /// index 22 and written to the same index.
        /// </summary>
        private void btnSetting_RefrigerantGas_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, "R22");
            list.Add(1, "R134A");
            list.Add(2, "R404A");
            list.Add(3, "R407C");
            list.Add(4, "R410A");
            list.Add(5, "R507");
            list.Add(6, "R23");

            SetupControllerListValue(sender, this.controller.recent_data[22], 22, false, list);
        }

        /// <summary>
        /// Keys 0 and 1 map to Celsius and Fahrenheit at index 23.
        /// </summary>
        private void btnSetting_RefrigerantGasTempUnit_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, "℃");
            list.Add(1, "℉");

            SetupControllerListValue(sender, this.controller.recent_data[23], 23, false, list);
        }

        /// <summary>
        /// Labels come from Res2Str; key 0 is manual and key 1 is auto, at index 24.
        /// </summary>
        private void btnSetting_HPAlarmRecoveryMode_Click(object sender, RoutedEventArgs e)
        {
            var list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, this.controller.recent_data[24], 24, false, list);
        }

        /// <summary>
        /// The upper limit is 500 times Pressure_Scale, and the multiplier is 10 to the power
        /// Pressure_DecimalNumbers. With two decimals the multiplier is 100, and with a scale of 1
        /// the range text shows 0.00~500.00 with the current pressure unit.
        /// </summary>
        private void btnSetting_LPAlarmPressure_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 500.0 * model.Pressure_Scale;

            // Both ends of the range use the same decimal count as the multiplier, so the range
            // the user sees matches the resolution that is sent.
            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit); 

            SetupControllerValue(sender, model.Setting_PressureUnit, 27, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);

        }

        /// <summary>
        /// Deviation settings use the same scaling but a lower cap of 300 times Pressure_Scale;
        /// index 28.
        /// </summary>
        private void btnSetting_LPAlarmPressureDev_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 300.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 28, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        private void btnSetting_LPAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            // Delay settings are whole seconds from 0 to 200 and are sent with a multiplier of 1.
            var max = 200.0;

            // min and max are formatted without a fixed decimal count, so the text reads 0~200
            // followed by the localized seconds label.
            var range_str = Range2Str($"{min}~{max}", Res2Str("sec"));

            SetupControllerValue(sender, Res2Str("sec"), 29, 1, range_str, min, max);
        }

        /// <summary>
        /// Same 0 to 200 second range and multiplier of 1 as the other delay settings; index 30.
        /// </summary>
        private void btnSetting_LPAlarmOffDelay_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 200.0;

            var range_str = Range2Str($"{min}~{max}", Res2Str("sec"));

            SetupControllerValue(sender, Res2Str("sec"), 30, 1, range_str, min, max);
        }

        /// <summary>
        /// Same pressure scaling as btnSetting_LPAlarmPressure_Click, with index 31.
        /// </summary>
        private void btnSetting_HPAlarmPressure_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 500.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 31, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        /// <summary>
        /// Deviation pair of the pressure setting above; cap 300 times Pressure_Scale, index 32.
        /// </summary>
        private void btnSetting_HPAlarmPressureDev_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 300.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 32, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        /// <summary>
        /// Seconds setting from 0 to 200 with multiplier 1, index 33.
        /// </summary>
        private void btnSetting_HPAlarmDelay_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 200.0;

            var range_str = Range2Str($"{min}~{max}", Res2Str("sec"));

            SetupControllerValue(sender, Res2Str("sec"), 33, 1, range_str, min, max);
        }

        /// <summary>
        /// Pressure setting with the 500 times Pressure_Scale cap, index 35.
        /// </summary>
        private void btnSetting_OP_LP_DP_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 500.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 35, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        /// <summary>
        /// Seconds setting from 0 to 200 with multiplier 1, index 37.
        /// </summary>
        private void btnSetting_OPPSignalCheckTimer_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 200.0;

            var range_str = Range2Str($"{min}~{max}", Res2Str("sec"));

            SetupControllerValue(sender, Res2Str("sec"), 37, 1, range_str, min, max);
        }

        /// <summary>
        /// The fan start settings come in pairs. Each pressure uses the 500 cap and each deviation
        /// the 300 cap: indexes 39 and 40 here, 43 and 44 next, 47 and 48 last.
        /// </summary>
        private void btnSetting_HPFan1StartPressure_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 500.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 39, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        private void btnSetting_HPFan1StartPressureDev_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 300.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 40, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        private void btnSetting_HPFan2StartPressure_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 500.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 43, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        private void btnSetting_HPFan2StartPressureDev_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 300.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 44, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        private void btnSetting_HPFan3StartPressure_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 500.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 47, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }

        private void btnSetting_HPFan3StartPressureDev_Click(object sender, RoutedEventArgs e)
        {
            var min = 0.0;
            var max = 300.0 * model.Pressure_Scale;

            var range_str = Range2Str($"{Double2FormattedString(model.Pressure_DecimalNumbers, min)}~{Double2FormattedString(model.Pressure_DecimalNumbers, max)}", model.Setting_PressureUnit);

            SetupControllerValue(sender, model.Setting_PressureUnit, 48, Math.Pow(10, model.Pressure_DecimalNumbers), range_str, min, max);
        }
        #endregion

        #region Common Implementation

        /// <summary>
        /// 모니터링 뷰 초기화 함수
        /// </summary>
        public override void InitializeUI()
        {
            // Resets only the model. The graph collections keep their points and are trimmed by
            // age on later updates.
            model.Init();
        }

        private void btnResetAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Nothing is sent unless the user answers Yes in the localized confirmation box.
            if (MessageBox.Show(Res2Str("alarm_remove_q"), Res2Str("confirm"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Sends the fixed pair 20 and 11 through the base-class helper, with the localized
                // alarm-removal text as its label.
                SetValueForController(20, 11, Res2Str("alarm_remove"));
            }
        }

        #endregion

    }
}
