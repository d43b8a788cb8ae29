/*
 * Shows one controller's live readings and settings as a detail view, and turns each button click
 * into a write to a numbered controller setting. UpdateUI is the entry point for each received
 * frame. It copies the schedule values the model currently holds into the shared WndSinglemodel,
 * lets the model parse the frame, then queues UpdateRealtimeGraph on the plotter's dispatcher to
 * trim and extend five time series. Click handlers pick an address, a scale factor and a range,
 * and pass them with the clicked button to base-class helpers such as SetupControllerValue,
 * SettingBitValue3 and SetupControllerListValue. Four modal schedule dialogs share WndSinglemodel
 * and report their button presses as an index, which a switch maps to the matching per-step
 * handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text.RegularExpressions;

using Common;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;

using XProtocol.DetailView.Models;
using XProtocol.SetupWindows.Models;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SRQ_ILL_TRANSMITTER_EVRIZO_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SRQ_ILL_TRANSMITTER_EVRIZO_V110 : BaseDetailView
    {
        /// <summary>
        /// The view model is not created with new. Init fetches it from the XAML resources, and
        /// after that UpdateUI, the graph update and the click handlers all read from it.
        /// </summary>
        DV_SRQ_ILL_TRANSMITTER_EVRIZO_V110Model model;
		
		/// <summary>
		/// Five point lists, one for each plotted line, in the order Init adds them: col1 to col5
		/// draw with rt_colors[0] to rt_colors[4]. UpdateRealtimeGraph appends new points at the
		/// end and removes old ones from the front, so each list stays oldest-first.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col5;

		/// <summary>
		/// Each schedule dialog field holds a window only while that modal dialog is open. Its
		/// click handler creates the window, shows it and sets the field back to null once
		/// ShowDialog returns.
		/// </summary>
		SetupWndEVRIZO_Heating_Hotwater WndSchedule_Heating_Hotwater = null;
        SetupWndEVRIZO_Floating_Fan_V101 WndSchedule_Floating_Fan = null;
        SetupWndEVRIZO_Single WndSchedule_Single = null;
        SetupWndEVRIZO_Double WndSchedule_Double = null;

        /// <summary>
        /// One settings object shared by all four schedule dialogs, created together with the view.
        /// UpdateUI overwrites its fields from the model on every frame and then calls its
        /// UIUpdate, so the same instance serves every dialog that is opened later.
        /// </summary>
        SetupWndEVRIZO WndSinglemodel = new SetupWndEVRIZO();

		/// <summary>
		/// Line colours, indexed like the five series. Init fills all five entries before it adds
		/// any line graph, because each AddLineGraph call reads its colour by position.
		/// </summary>
		private Color[] rt_colors = null;

        #region Constructor	
        /// <summary>
        /// Parameterless constructor. It does not assign controller, so Init skips copying a
        /// controller name into the model. UpdateUI also returns early until a controller is
        /// present.
        /// </summary>
        public DV_SRQ_ILL_TRANSMITTER_EVRIZO_V110()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Binds the view to ctrl. controller must be assigned before Init runs, because Init
        /// copies its name into the model; putting Init first would leave ControllerName unset.
        /// </summary>
        public DV_SRQ_ILL_TRANSMITTER_EVRIZO_V110(Controller ctrl)
        {
            InitializeComponent();
            
            // The header text comes from ctrl.Name before anything else runs, so a null ctrl
            // throws here.
            UpdateTextBlock(txtDetailController, ctrl.Name);
            controller = ctrl;            
            Init();
        }

        /// <summary>
        /// Wires the model and the plotter. It must run after InitializeComponent, because it reads
        /// the XAML resource "model" and the realtimePlotter and dateAxis elements that
        /// InitializeComponent creates.
        /// </summary>
        private void Init()
        {
            // The as-cast yields null when the resource is missing or has another type. The XAML
            // must therefore declare "model" with exactly this type, or every later use of model
            // fails.
            this.model = this.Resources["model"] as DV_SRQ_ILL_TRANSMITTER_EVRIZO_V110Model;
            if (controller != null) this.model.ControllerName = this.controller.Name;
			
			// Colours go by position: series n (rtgraph_col n) is drawn with rt_colors[n-1].
			// Changing the order here changes which reading gets which colour.
			rt_colors = new Color[5];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
			rt_colors[4] = Color.FromRgb(75, 95, 95);
			
			// The collections are created before the graphs are added, because each data source
			// keeps a reference to its list. UpdateRealtimeGraph later changes these same
			// instances, and the view never replaces them.
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
			
			// Each call wraps one list in a data source and adds a line of thickness 2 with a
			// localized legend label. The fifth label, "CO2", is a literal rather than a Res2Str
			// lookup.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("solar_radiation_quantity"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("pt1_sensor_zion"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "CO2");
        }
        #endregion

        /// <summary>
        /// Builds a plot source over a live list of readings. X is the item's Date converted by
        /// dateAxis into the axis's numeric scale, and Y is Rate unchanged. The mappings are
        /// lambdas applied when points are read, so items added to the list after this call use the
        /// same conversion.
        /// </summary>
        EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Called with each received data frame. A null or empty frame, or a view without a
        /// controller, is ignored entirely, so neither the model, the dialogs nor the graph change.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;
            if (controller == null) return;

			// Copies every schedule field the dialogs show from model into WndSinglemodel. There
			// are four groups (single, double, floating fan, heating hotwater) of six steps each,
			// with use flag, start time, end time and, except for the floating fan, a temperature.
			// The copy runs before model.Update(data), so WndSinglemodel gets what the model held
			// after the previous frame, and this frame's values arrive on the next call.
			WndSinglemodel.SingleSetTemp1 = model.Single_Temp1Step;
            WndSinglemodel.SingleSetTemp2 = model.Single_Temp2Step;
            WndSinglemodel.SingleSetTemp3 = model.Single_Temp3Step;
            WndSinglemodel.SingleSetTemp4 = model.Single_Temp4Step;
            WndSinglemodel.SingleSetTemp5 = model.Single_Temp5Step;
            WndSinglemodel.SingleSetTemp6 = model.Single_Temp6Step;
            WndSinglemodel.SingleSetUsed1 = model.Single_1Step_Use;
            WndSinglemodel.SingleSetUsed2 = model.Single_2Step_Use;
            WndSinglemodel.SingleSetUsed3 = model.Single_3Step_Use;
            WndSinglemodel.SingleSetUsed4 = model.Single_4Step_Use;
            WndSinglemodel.SingleSetUsed5 = model.Single_5Step_Use;
            WndSinglemodel.SingleSetUsed6 = model.Single_6Step_Use;
            WndSinglemodel.SingleSetStrtTime1 = model.Single_Start1Step;
            WndSinglemodel.SingleSetStrtTime2 = model.Single_Start2Step;
            WndSinglemodel.SingleSetStrtTime3 = model.Single_Start3Step;
            WndSinglemodel.SingleSetStrtTime4 = model.Single_Start4Step;
            WndSinglemodel.SingleSetStrtTime5 = model.Single_Start5Step;
            WndSinglemodel.SingleSetStrtTime6 = model.Single_Start6Step;
			WndSinglemodel.SingleSetEndTime1 = model.Single_End1Step;
            WndSinglemodel.SingleSetEndTime2 = model.Single_End2Step;
            WndSinglemodel.SingleSetEndTime3 = model.Single_End3Step;
            WndSinglemodel.SingleSetEndTime4 = model.Single_End4Step;
            WndSinglemodel.SingleSetEndTime5 = model.Single_End5Step;
            WndSinglemodel.SingleSetEndTime6 = model.Single_End6Step;
            WndSinglemodel.DoubleSetTemp1 = model.Double_Temp1Step;
            WndSinglemodel.DoubleSetTemp2 = model.Double_Temp2Step;
            WndSinglemodel.DoubleSetTemp3 = model.Double_Temp3Step;
            WndSinglemodel.DoubleSetTemp4 = model.Double_Temp4Step;
            WndSinglemodel.DoubleSetTemp5 = model.Double_Temp5Step;
            WndSinglemodel.DoubleSetTemp6 = model.Double_Temp6Step;
            WndSinglemodel.DoubleSetUsed1 = model.Double_1Step_Use;
            WndSinglemodel.DoubleSetUsed2 = model.Double_2Step_Use;
            WndSinglemodel.DoubleSetUsed3 = model.Double_3Step_Use;
            WndSinglemodel.DoubleSetUsed4 = model.Double_4Step_Use;
            WndSinglemodel.DoubleSetUsed5 = model.Double_5Step_Use;
            WndSinglemodel.DoubleSetUsed6 = model.Double_6Step_Use;
            WndSinglemodel.DoubleSetStrtTime1 = model.Double_Start1Step;
            WndSinglemodel.DoubleSetStrtTime2 = model.Double_Start2Step;
            WndSinglemodel.DoubleSetStrtTime3 = model.Double_Start3Step;
            WndSinglemodel.DoubleSetStrtTime4 = model.Double_Start4Step;
            WndSinglemodel.DoubleSetStrtTime5 = model.Double_Start5Step;
            WndSinglemodel.DoubleSetStrtTime6 = model.Double_Start6Step;
			WndSinglemodel.DoubleSetEndTime1 = model.Double_End1Step;
            WndSinglemodel.DoubleSetEndTime2 = model.Double_End2Step;
            WndSinglemodel.DoubleSetEndTime3 = model.Double_End3Step;
            WndSinglemodel.DoubleSetEndTime4 = model.Double_End4Step;
            WndSinglemodel.DoubleSetEndTime5 = model.Double_End5Step;
            WndSinglemodel.DoubleSetEndTime6 = model.Double_End6Step;
			// The floating fan group copies only use flags and start and end times. Its dialog
			// index layout likewise has no temperature entries.
			WndSinglemodel.Floating_FanSetUsed1 = model.Floating_Fan_1Step_Use;
            WndSinglemodel.Floating_FanSetUsed2 = model.Floating_Fan_2Step_Use;
            WndSinglemodel.Floating_FanSetUsed3 = model.Floating_Fan_3Step_Use;
            WndSinglemodel.Floating_FanSetUsed4 = model.Floating_Fan_4Step_Use;
            WndSinglemodel.Floating_FanSetUsed5 = model.Floating_Fan_5Step_Use;
            WndSinglemodel.Floating_FanSetUsed6 = model.Floating_Fan_6Step_Use;
            WndSinglemodel.Floating_FanSetStrtTime1 = model.Floating_Fan_Start1Step;
            WndSinglemodel.Floating_FanSetStrtTime2 = model.Floating_Fan_Start2Step;
            WndSinglemodel.Floating_FanSetStrtTime3 = model.Floating_Fan_Start3Step;
            WndSinglemodel.Floating_FanSetStrtTime4 = model.Floating_Fan_Start4Step;
            WndSinglemodel.Floating_FanSetStrtTime5 = model.Floating_Fan_Start5Step;
            WndSinglemodel.Floating_FanSetStrtTime6 = model.Floating_Fan_Start6Step;
			WndSinglemodel.Floating_FanSetEndTime1 = model.Floating_Fan_End1Step;
            WndSinglemodel.Floating_FanSetEndTime2 = model.Floating_Fan_End2Step;
            WndSinglemodel.Floating_FanSetEndTime3 = model.Floating_Fan_End3Step;
            WndSinglemodel.Floating_FanSetEndTime4 = model.Floating_Fan_End4Step;
            WndSinglemodel.Floating_FanSetEndTime5 = model.Floating_Fan_End5Step;
            WndSinglemodel.Floating_FanSetEndTime6 = model.Floating_Fan_End6Step;
            WndSinglemodel.Heating_HotwaterSetTemp1 = model.Heating_Hotwater_Temp1Step;
            WndSinglemodel.Heating_HotwaterSetTemp2 = model.Heating_Hotwater_Temp2Step;
            WndSinglemodel.Heating_HotwaterSetTemp3 = model.Heating_Hotwater_Temp3Step;
            WndSinglemodel.Heating_HotwaterSetTemp4 = model.Heating_Hotwater_Temp4Step;
            WndSinglemodel.Heating_HotwaterSetTemp5 = model.Heating_Hotwater_Temp5Step;
            WndSinglemodel.Heating_HotwaterSetTemp6 = model.Heating_Hotwater_Temp6Step;
            WndSinglemodel.Heating_HotwaterSetUsed1 = model.Heating_Hotwater_1Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed2 = model.Heating_Hotwater_2Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed3 = model.Heating_Hotwater_3Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed4 = model.Heating_Hotwater_4Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed5 = model.Heating_Hotwater_5Step_Use;
            WndSinglemodel.Heating_HotwaterSetUsed6 = model.Heating_Hotwater_6Step_Use;
            WndSinglemodel.Heating_HotwaterSetStrtTime1 = model.Heating_Hotwater_Start1Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime2 = model.Heating_Hotwater_Start2Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime3 = model.Heating_Hotwater_Start3Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime4 = model.Heating_Hotwater_Start4Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime5 = model.Heating_Hotwater_Start5Step;
            WndSinglemodel.Heating_HotwaterSetStrtTime6 = model.Heating_Hotwater_Start6Step;
			WndSinglemodel.Heating_HotwaterSetEndTime1 = model.Heating_Hotwater_End1Step;
            WndSinglemodel.Heating_HotwaterSetEndTime2 = model.Heating_Hotwater_End2Step;
            WndSinglemodel.Heating_HotwaterSetEndTime3 = model.Heating_Hotwater_End3Step;
            WndSinglemodel.Heating_HotwaterSetEndTime4 = model.Heating_Hotwater_End4Step;
            WndSinglemodel.Heating_HotwaterSetEndTime5 = model.Heating_Hotwater_End5Step;
            WndSinglemodel.Heating_HotwaterSetEndTime6 = model.Heating_Hotwater_End6Step;


            // Called once, after the full copy, so it sees a complete and consistent set of values
            // rather than a half-updated one.
            WndSinglemodel.UIUpdate();
			
            // The frame is parsed into the model only here. The graph pass queued next reads the
            // values parsed from this frame, since it runs after this call.
            model.Update(data);
            // BeginInvoke queues UpdateRealtimeGraph on the plotter's dispatcher and returns at
            // once. The point lists are therefore changed only on that dispatcher's thread, and
            // the caller does not wait for the chart.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));			
        }
		
		/// <summary>
		/// Delegate type used just to hand UpdateRealtimeGraph to BeginInvoke.
		/// </summary>
		delegate void UpdateRealtimGraphDelegate();
        /// <summary>
        /// Keeps each series inside a sliding time window and appends the current readings. One
        /// timestamp is taken up front, so all points added in one pass share the same time. The
        /// whole body runs inside a try whose catch discards every exception. If a model getter or
        /// a list call throws, the pass ends quietly with whatever trimming and appending had
        /// already happened.
        /// </summary>
        void UpdateRealtimeGraph()
        {
            DateTime now = DateTime.Now;
            try
            {
                RealtimeGraphItem last;

                // Removes points from the front while they are older than the window.
                // RealtimeGraphWidth is multiplied by 60 and compared with seconds, so it is read
                // as minutes. With a width of 10 the limit is 600 s: a point 601 s old is removed,
                // and one 599 s old stops the loop. Stopping at the first recent point relies on
                // the list being oldest-first, because points are appended at the end with the
                // time of the pass that added them.
                while (rtgraph_col1.Count > 0)
                {
                    last = rtgraph_col1[0];
                    if ((DateTime.Now - last.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                // Each series is trimmed on its own. A sensor that is switched off stops adding
                // points, but its existing points still age out and the list empties after one
                // window length.
                while (rtgraph_col2.Count > 0)
                {
                    last = rtgraph_col2[0];
                    if ((DateTime.Now - last.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                // The humidity series gets its points in the same passes as temperature, so its
                // trim usually removes the same number of points.
                while (rtgraph_col3.Count > 0)
                {
                    last = rtgraph_col3[0];
                    if ((DateTime.Now - last.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
                // The PT1 series is trimmed the same way.
                while (rtgraph_col4.Count > 0)
                {
                    last = rtgraph_col4[0];
                    if ((DateTime.Now - last.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }
				// The CO2 series is trimmed the same way. It is fed from model.STHC250_CO2.
				while (rtgraph_col5.Count > 0)
                {
                    last = rtgraph_col5[0];
                    if ((DateTime.Now - last.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                    {
                        break;
                    }
                }

                // Guards against adding a point at the same or an earlier time. If the newest
                // point of the first series is not older than now, the pass adds nothing to any
                // series. Only the first series is consulted, so while that list is empty the
                // guard does not apply.
                if (rtgraph_col1.Count > 0)
                {
                    last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= last.Date)
                        return;
                }

                // Each series grows only while its flag in the model is set. Temperature and
                // humidity share Sensor_TH_Use, so those two lists gain points in the same passes,
                // with the same timestamp.
                if (model.Sensor_SRQ_Use) rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = model.SRQ });
                if (model.Sensor_TH_Use)
                {
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = model.Temp });
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = model.Humi });
                }
                // The PT1 and CO2 series depend on their own flags, Sensor_PT1_Use and
                // STHC250_USE, which are read afresh in each pass.
                if (model.Sensor_PT1_Use) rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = model.PT1 });
				if (model.STHC250_USE) { rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = model.STHC250_CO2 }); }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Passes the reset straight to the model. The five graph lists are not cleared here; they
        /// only shrink through the time-window trim.
        /// </summary>
        public override void InitializeUI()
        {
            this.model.Init();
        }

        /// <summary>
        /// Asks for confirmation and then writes a defrost run or stop change. Users at NORMAL
        /// authority get an error box and nothing is sent. The current state is read as value &amp;
        /// mask, that state decides which question is asked, and answering No sends nothing.
        /// </summary>
        protected void SetupChangeDefrostValuecus(UInt16 address, UInt16 value, UInt16 mask, UInt16 realmask)
        {
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Example: value 0x0006 with mask 0x0002 gives 2, which is greater than 0, so IsRun is
            // true and the stop question is shown. With mask 0x0001 the result is 0 and the start
            // question appears.
            Boolean IsRun = (value & mask) > 0 ? true : false;
            MessageBoxResult res;
            if(IsRun) res= MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else res = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // Only an explicit No aborts. Any other result continues to the write.
            if (res == MessageBoxResult.No) return;
            
            // The word written is value with realmask ORed in. OR only sets bits: value 0x0004
            // with realmask 0x0001 sends 0x0005, and bits that were already set stay set.
            ushort val = (ushort)(value | realmask);
            Console.WriteLine(value);
            // The text uses Res2Str("run") when the bit was found set and Res2Str("stop")
            // otherwise, so it names the state read before the write.
            string msg = string.Format("{0} : {1}", Res2Str("defrost"), IsRun == true ? Res2Str("run") : Res2Str("stop"));
                                           
            // SetValueForController receives the address, the new word, the text, the number 2,
            // and 1 or 0 from IsRun. A true result shows the "applied" notice. A false result
            // shows the manager's DisplayErrMsg.
            if (SetValueForController(address, val, msg, 2, IsRun==true ? 1:0) == true)
            {          
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else{ 
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); 
            }            
        }

        /// <summary>
        /// Power image click. Without a controller it shows an error and sends nothing. Otherwise
        /// it passes address 245 with the current word recent_data[45]. Throughout the handlers
        /// below, the recent_data index is the address minus 200, for example 278 with [78] and 391
        /// with [191].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
          
            this.SetupChangePowerValue(245, (ushort)controller.recent_data[45], 2, 1);
        }		
		/// <summary>
		/// Reads the caption of a setting button. The Button's content must be a StackPanel whose
		/// first child is a TextBlock. If the sender is not a Button, the content is not a
		/// StackPanel, the panel has no children, or the child is not a TextBlock, a cast or index
		/// throws and the catch returns null instead.
		/// </summary>
		public string GetTitle(object btn)
        {
            try
            {
                return ((((btn as System.Windows.Controls.Button).Content as StackPanel).Children[0]) as TextBlock).Text;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// Same as GetTitle, but it reads the second child, which the AI1 handlers use as the value
        /// currently shown on the button. Any other layout returns null.
        /// </summary>
        public string GetCurValue(object btn)
        {
            try
            {
                return ((((btn as System.Windows.Controls.Button).Content as StackPanel).Children[1]) as TextBlock).Text;
            }
            catch (Exception)
            {
                return null;
            }
        }
		
		/// <summary>
		/// Offers three choices for the AI1 input, with values 0, 1 and 2, writes the pick to 278,
		/// and marks the current choice from recent_data[78]. The AI1Min, AI1Max and ILLCal
		/// handlers compare model.Sensor_AI1 against the same two localized labels, "illumination"
		/// and "external_insolation", to choose their unit.
		/// </summary>
		private void AI1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems ft_ct_items = new ListValueItems();
            ft_ct_items.Add(0, Res2Str("unused"));
            ft_ct_items.Add(1, Res2Str("illumination"));
            ft_ct_items.Add(2, Res2Str("external_insolation"));

            SetupControllerListValue(sender, controller.recent_data[78], 278, false, ft_ct_items);
        }

        /// <summary>
        /// The two-choice settings all follow this shape: 0 is unused and 1 is used, written to the
        /// address 200 above the recent_data index they read. Here that is SRQ at 279 with [79].
        /// </summary>
        private void SRQSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems ft_ct_items = new ListValueItems();
            ft_ct_items.Add(0, Res2Str("unused"));
            ft_ct_items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[79], 279, false, ft_ct_items);
        }
		
		 /// <summary>
		 /// PT1 on/off at 275, with the current value from recent_data[75].
		 /// </summary>
		 private void PT1Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems ft_ct_items = new ListValueItems();
            ft_ct_items.Add(0, Res2Str("unused"));
            ft_ct_items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[75], 275, false, ft_ct_items);
        }
		
		/// <summary>
		/// PT2 on/off at 276, with the current value from recent_data[76].
		/// </summary>
		private void PT2Sensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems ft_ct_items = new ListValueItems();
            ft_ct_items.Add(0, Res2Str("unused"));
            ft_ct_items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[76], 276, false, ft_ct_items);
        }
		
		/// <summary>
		/// NTC on/off at 277, with the current value from recent_data[77].
		/// </summary>
		private void NTCSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems ft_ct_items = new ListValueItems();
            ft_ct_items.Add(0, Res2Str("unused"));
            ft_ct_items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[77], 277, false, ft_ct_items);
        }
		
		  /// <summary>
		  /// THC on/off at 294, with the current value from recent_data[94].
		  /// </summary>
		  private void THCSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems ft_ct_items = new ListValueItems();
            ft_ct_items.Add(0, Res2Str("unused"));
            ft_ct_items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[94], 294, false, ft_ct_items);
        }
		
		/// <summary>
		/// Sets the AI1 lower bound at 287, allowed from 0 up to the current upper bound. Users at
		/// NORMAL authority get an error and nothing is sent. The unit and range text follow the
		/// sensor label, and when model.Sensor_AI1 matches neither label the click does nothing.
		/// The write goes straight to XProtocolManager's ChangeControllerSetup_IntCDAB, with the
		/// title and current text read from the clicked button.
		/// </summary>
		private void AI1Min_Click(object sender, RoutedEventArgs e)
        {
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (model.Sensor_AI1 == Res2Str("illumination"))
            {
				// The upper bound is recovered from the displayed text by deleting every character
				// outside 0-9. "2000lux" becomes "2000", which parses to 2000 and gives the range
				// "0~2000lux". Signs and decimal points are deleted as well, and a text with no
				// digit leaves an empty string, which makes double.Parse throw.
				var result = double.Parse(System.Text.RegularExpressions.Regex.Replace(model.Sensor_AI1_Max, "[^0-9]", "")); 
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "lux", 287, 1, string.Format("0~{0}lux",result), 0, result);
            }
            else if (model.Sensor_AI1 == Res2Str("external_insolation"))
            {
                // The same reading for W/㎡. For example, "1500W/㎡" gives the range "0~1500W/㎡"
                // with limits 0 and 1500.
                var result = double.Parse(System.Text.RegularExpressions.Regex.Replace(model.Sensor_AI1_Max, "[^0-9]", "")); 
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "W/㎡", 287, 1, string.Format("0~{0}W/㎡", result), 0, result);
            }
        }

        /// <summary>
        /// Sets the AI1 upper bound at 289. The lower limit is the current minimum read from
        /// model.Sensor_AI1_Min. The top is fixed at 200000 for lux and 20000 for W/㎡, chosen by
        /// the sensor label. For example, a minimum of "100lux" gives the range "100~200000lux".
        /// NORMAL users are refused, as in AI1Min.
        /// </summary>
        private void AI1Max_Click(object sender, RoutedEventArgs e)
        {
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (model.Sensor_AI1 == Res2Str("illumination"))
            {
                var result = double.Parse(System.Text.RegularExpressions.Regex.Replace(model.Sensor_AI1_Min, "[^0-9]", ""));
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "lux", 289, 1, string.Format("{0}~200000lux", result), result, 200000);
            }
            else if (model.Sensor_AI1 == Res2Str("external_insolation"))
            {
                var result = double.Parse(System.Text.RegularExpressions.Regex.Replace(model.Sensor_AI1_Min, "[^0-9]", ""));
                XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "W/㎡", 289, 1, string.Format("{0}~20000W/㎡", result), result, 20000);
            }
        }
        /// <summary>
        /// SRQ minimum at 291, allowed from 0 up to the current maximum. Convert.ToInt32 reads the
        /// digit-only text, so "1200W/㎡" allows 0 to 1200. This goes through the button-based
        /// SetupControllerValue rather than the manager call used for AI1.
        /// </summary>
        private void SRQMin_Click(object sender, RoutedEventArgs e)
        {
            var result = Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(model.Sensor_SRQ_Max, "[^0-9]", ""));
            SetupControllerValue(sender, "W/㎡", 291, 1, Range2Str(string.Format("0~{0}",result), "W/㎡"), 0, result);
        }

        /// <summary>
        /// SRQ maximum at 292, allowed from the current minimum up to a fixed 20000 W/㎡. The
        /// minimum is read from model.Sensor_SRQ_Min by the same digit stripping.
        /// </summary>
        private void SRQMax_Click(object sender, RoutedEventArgs e)
        {
            var result = Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(model.Sensor_SRQ_Min, "[^0-9]", ""));
            SetupControllerValue(sender, "W/㎡", 292, 1, Range2Str(string.Format("{0}~20000", result), "W/㎡"), result, 20000);
        }

        /// <summary>
        /// Both AI1 sensor types write the offset to the same address, 284, within -500 to 500.
        /// Only the unit text differs, and when neither label matches, nothing happens.
        /// </summary>
        private void ILLCal_Click(object sender, RoutedEventArgs e)
        {
          if (model.Sensor_AI1 == Res2Str("illumination"))
            {
             SetupControllerValue(sender, "lux", 284, 1, Range2Str("-500~500", "lux"), -500, 500);
            }

          else if (model.Sensor_AI1 == Res2Str("external_insolation"))
            {
                SetupControllerValue(sender, "W/㎡", 284, 1, Range2Str("-500~500", "W/㎡"), -500, 500);
            }
        }

        /// <summary>
        /// SRQ offset at 285, -500 to 500 W/㎡, with factor 1.
        /// </summary>
        private void SRQCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "W/㎡", 285, 1, Range2Str("-500~500", "W/㎡"), -500, 500);
        }

        /// <summary>
        /// Temperature offset at 295. The factor is 10, the range text has one decimal
        /// ("-20.0~20.0"), and the numeric limits are the whole numbers -20 and 20. Humidity at 296
        /// and the NTC, PT1 and PT2 offsets at 283, 281 and 282 use the same pattern.
        /// </summary>
        private void TempCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 295, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void HumiCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 296, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void NTCCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 283, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void PT1Cal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 281, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        private void PT2Cal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 282, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
        }

        /// <summary>
        /// STHC250 on/off at 300, read from recent_data[100]. The fifth graph series grows only
        /// while model.STHC250_USE is set.
        /// </summary>
        private void STHC250_USE_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems ft_ct_items = new ListValueItems();
            ft_ct_items.Add(0, Res2Str("unused"));
            ft_ct_items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[100], 300, false, ft_ct_items);
        }

		/// <summary>
		/// On/off for Gamwoodetection_USE at 301, read from recent_data[101].
		/// </summary>
		private void Gamwoodetection_USE_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems ft_ct_items = new ListValueItems();
            ft_ct_items.Add(0, Res2Str("unused"));
            ft_ct_items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[101], 301, false, ft_ct_items);
        }

        /// <summary>
        /// Whole seconds from 1 to 600 at 302, with factor 1.
        /// </summary>
        private void Time_Detect_Gamwoo_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }


        /// <summary>
        /// Time at 303, 0 to 600 s. The range text is built by string.Format: the localized "range"
        /// label fills {0}, and the seconds label is appended to the format string itself. If the
        /// labels resolve to "Range" and "s", the text reads "Range :0~600s". The last arguments
        /// pair the value 0 with the "unused" label and pass whether recent_data[103] is currently
        /// 0.
        /// </summary>
        private void Waiting_Time_Detect_Gamwoo_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }
		
		/// <summary>
		/// Mode bits are shared across outputs. The Controlmode handlers all pass 298, the Manual
		/// handlers 297 and the Schedule handlers 299, each with one bit per output: 1 single
		/// window, 2 double window, 4 Ra_Fan, 8 Floating_Fan, 16 Heating_Hotwater. The bit is
		/// passed twice, as the bit and as its set value, followed by the labels for set and clear,
		/// here auto and manual.
		/// </summary>
		private void Controlmode_Single_Window_Click(object sender, RoutedEventArgs e)
        {         
            ushort mask = 298;
            ushort val = 1;
            SettingBitValue3(sender, mask, val, val, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Manual on/off for bit 1 at 297. The labels are the literals "ON" and "OFF" rather than
        /// resource strings.
        /// </summary>
        private void Manual_Single_Window_Click(object sender, RoutedEventArgs e)
        {            
            ushort mask = 297;
            ushort val = 1;
            SettingBitValue3(sender, mask, val, val, "ON", "OFF");
        }
		/// <summary>
		/// Schedule versus continuous for bit 1 at 299. Schedule handlers exist for bits 1, 2 and
		/// 16.
		/// </summary>
		private void Schedule_Single_Window_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 299;
            ushort val = 1;
            SettingBitValue3(sender, mask, val, val, Res2Str("schedule"), Res2Str("continuity"));
        }

        /// <summary>
        /// The single window uses addresses 304 to 307. This one writes 1 to 600 s at 304.
        /// </summary>
        private void Single_Window_Starttime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, Res2Str("sec"), 304, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// Time at 305, 0 to 600 s, with 0 paired with the "unused" label. The current-zero flag
        /// comes from recent_data[105].
        /// </summary>
        private void Waiting_Time_Singwindow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 305, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        /// <summary>
        /// Set temperature at 306, -20.0 to 80.0 ℃, with factor 10, like the other set temperatures
        /// in this view.
        /// </summary>
        private void Single_Window_Tempset_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 306, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Deviation at 307, 0.1 to 9.9 ℃, with factor 10. The fractional limits go in as doubles.
        /// </summary>
        private void Single_WIndow_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 307, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// The same mode word 298 as the single window, with bit 2 for the double window.
        /// </summary>
        private void Controlmode_Double_Window_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 298;
            ushort val = 2;
            SettingBitValue3(sender, mask, val, val, Res2Str("auto"), Res2Str("manual"));
        }
        /// <summary>
        /// Manual on/off at 297, bit 2.
        /// </summary>
        private void Manual_Double_Window_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 297;
            ushort val = 2;
            SettingBitValue3(sender, mask, val, val, "ON", "OFF");
        }
        /// <summary>
        /// Schedule versus continuous at 299, bit 2.
        /// </summary>
        private void Schedule_Double_Window_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 299;
            ushort val = 2;
            SettingBitValue3(sender, mask, val, val, Res2Str("schedule"), Res2Str("continuity"));
        }

        /// <summary>
        /// Double window set temperature at 327 and deviation at 328, just before its schedule
        /// block, which starts at 329.
        /// </summary>
        private void Double_Window_Tempset_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 327, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void Double_WIndow_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 328, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Ra_Fan uses bit 4 in the mode words 298 and 297. It has no schedule bit or dialog.
        /// </summary>
        private void Controlmode_Ra_Fan_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 298;
            ushort val = 4;
            SettingBitValue3(sender, mask, val, val, Res2Str("auto"), Res2Str("manual"));
        }
        private void Manual_Ra_Fan_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 297;
            ushort val = 4;
            SettingBitValue3(sender, mask, val, val, "ON", "OFF");
        }

        /// <summary>
        /// Ra_Fan set temperature at 348 and deviation at 349.
        /// </summary>
        private void Ra_Fan_TempSet_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 348, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void Ra_Fan_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 349, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Floating_Fan uses bit 8 in 298 and 297. Its schedule is set through a dialog instead of
        /// a 299 bit.
        /// </summary>
        private void Controlmode_Floating_Fan_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 298;
            ushort val = 8;
            SettingBitValue3(sender, mask, val, val, Res2Str("auto"), Res2Str("manual"));
        }
        private void Manual_Floating_Fan_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 297;
            ushort val = 8;
            SettingBitValue3(sender, mask, val, val, "ON", "OFF");
        }

        /// <summary>
        /// Floating_Fan deviation at 350. Its low and high temperatures are at 364 and 365, after
        /// its schedule block.
        /// </summary>
        private void Floating_Fan_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 350, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Heating_Hotwater uses bit 16 in 298, 297 and 299.
        /// </summary>
        private void Controlmode_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 298;
            ushort val = 16;
            SettingBitValue3(sender, mask, val, val, Res2Str("auto"), Res2Str("manual"));
        }
        private void Manual_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 297;
            ushort val = 16;
            SettingBitValue3(sender, mask, val, val, "ON", "OFF");
        }
        private void Schedule_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 299;
            ushort val = 16;
            SettingBitValue3(sender, mask, val, val, Res2Str("schedule"), Res2Str("continuity"));
        }

        /// <summary>
        /// Heating_Hotwater set temperature at 370 and deviation at 371, just before its schedule
        /// block, which starts at 372.
        /// </summary>
        private void Heating_Hotwater_TempSet_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 370, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void Heating_Hotwater_Tempdev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 371, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Opens the single window schedule dialog modally. The dialog gets the shared
        /// WndSinglemodel and reports each button press by index through SetBtnArrayHandler, which
        /// btnSchedule_Single turns into a write. ShowDialog blocks until the dialog closes. The
        /// field is then cleared, so the next click builds a fresh window with its own
        /// subscription.
        /// </summary>
        private void Single_WIndow_schedule_setting_Click(object sender, RoutedEventArgs e)
        {

            if (WndSchedule_Single == null)
            {
				WndSchedule_Single = new SetupWndEVRIZO_Single(WndSinglemodel);
				// The manager's Owner window becomes the dialog's owner, so WPF keeps the dialog
				// above that window.
				WndSchedule_Single.Owner = XProtocolManager.Instance().Owner;
				WndSchedule_Single.SetBtnArrayHandler += new SetupWndEVRIZO_Single.SetBtnClickArrayDelegate(btnSchedule_Single);
				WndSchedule_Single.ShowDialog();
				WndSchedule_Single = null;
            }
        }
        /// <summary>
        /// Maps a dialog button index to its handler: 1-6 are the use bits of steps 1 to 6, 7-12
        /// the step temperatures, 13-18 the start times and 19-24 the end times. Any other index is
        /// ignored. The sender is passed on unchanged, and the bit and value helpers receive it as
        /// the clicked element.
        /// </summary>
        private void btnSchedule_Single(object sender, int arrayindex)
        {
            switch (arrayindex)
            {
                case (1):
                    btnSetupSchedule_Single_USE1_Click(sender, arrayindex);
                    break;
                case (2):
                    btnSetupSchedule_Single_USE2_Click(sender, arrayindex);
                    break;
				case (3):
                    btnSetupSchedule_Single_USE3_Click(sender, arrayindex);
                    break;
                case (4):
                    btnSetupSchedule_Single_USE4_Click(sender, arrayindex);
                    break;
                case (5):
                    btnSetupSchedule_Single_USE5_Click(sender, arrayindex);
                    break;
                case (6):
                    btnSetupSchedule_Single_USE6_Click(sender, arrayindex);
                    break;
                case (7):
                    btnSetupSchedule_Single_1StepTemp_Click(sender, arrayindex);
                    break;
                case (8):
                    btnSetupSchedule_Single_2StepTemp_Click(sender, arrayindex);
                    break;
                case (9):
                    btnSetupSchedule_Single_3StepTemp_Click(sender, arrayindex);
                    break;
				 case (10):
                    btnSetupSchedule_Single_4StepTemp_Click(sender, arrayindex);
                    break;
                case (11):
                    btnSetupSchedule_Single_5StepTemp_Click(sender, arrayindex);
                    break;
                case (12):
                    btnSetupSchedule_Single_6StepTemp_Click(sender, arrayindex);
                    break;
                case (13):
                    btnSetupSchedule_Single_1StepStrtTime_Click(sender, arrayindex);
                    break;
                case (14):
                    btnSetupSchedule_Single_2StepStrtTime_Click(sender, arrayindex);
                    break;
				  case (15):
                    btnSetupSchedule_Single_3StepStrtTime_Click(sender, arrayindex);
                    break;
                case (16):
                    btnSetupSchedule_Single_4StepStrtTime_Click(sender, arrayindex);
                    break;
                case (17):
                    btnSetupSchedule_Single_5StepStrtTime_Click(sender, arrayindex);
                    break;
                case (18):
                    btnSetupSchedule_Single_6StepStrtTime_Click(sender, arrayindex);
                    break;
                case (19):
                    btnSetupSchedule_Single_1StepEndTime_Click(sender, arrayindex);
                    break;
                case (20):
                    btnSetupSchedule_Single_2StepEndTime_Click(sender, arrayindex);
                    break;
                case (21):
                    btnSetupSchedule_Single_3StepEndTime_Click(sender, arrayindex);
                    break;
                case (22):
                    btnSetupSchedule_Single_4StepEndTime_Click(sender, arrayindex);
                    break;
                case (23):
                    btnSetupSchedule_Single_5StepEndTime_Click(sender, arrayindex);
                    break;
                case (24):
                    btnSetupSchedule_Single_6StepEndTime_Click(sender, arrayindex);
                    break;
                    
            }
        }

        /// <summary>
        /// The step use flags share one word at 308, with one bit per step: step n uses bit 1
        /// &lt;&lt; (n-1). For example, step 4 uses 1 &lt;&lt; 3 = 8, and step 6 uses 32.
        /// </summary>
        private void btnSetupSchedule_Single_USE1_Click(object sender, int arrayindex)
        {
            ushort mask = 308;
            ushort val = 1;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Single_USE2_Click(object sender, int arrayindex)
        {
            ushort mask = 308;
            ushort val = 2;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Single_USE3_Click(object sender, int arrayindex)
        {
            ushort mask = 308;
            ushort val = 4;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Single_USE4_Click(object sender, int arrayindex)
        {
            ushort mask = 308;
            ushort val = 8;
            SettingBitValue3(sender, mask, val, val,Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Single_USE5_Click(object sender, int arrayindex)
        {
            ushort mask = 308;
            ushort val = 16;
            SettingBitValue3(sender, mask, val, val,Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Single_USE6_Click(object sender, int arrayindex)
        {
            ushort mask = 308;
            ushort val = 32;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }


        /// <summary>
        /// Step temperatures take the consecutive addresses 321 to 326 for steps 1 to 6, each -20.0
        /// to 80.0 ℃ with factor 10.
        /// </summary>
        private void btnSetupSchedule_Single_1StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 321, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Single_2StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 322, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Single_3StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 323, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Single_4StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 324, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Single_5StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 325, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Single_6StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 326, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Start and end times of the six steps interleave from 309: step n starts at 309 + 2(n-1)
        /// and ends one address higher. For example, step 3 starts at 313 and ends at 314. The
        /// dialog is seeded with the model's hour and minute for that step.
        /// </summary>
        private void btnSetupSchedule_Single_1StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            // TwoByteAddress is fixed at 0, so the term TwoByteAddress * 10 adds nothing and
            // low_Address is the base number itself: 309 + 0 * 10 = 309.
            ushort low_Address = (ushort)(309 + TwoByteAddress * 10);

            // Start times go through SetupControllerTwoBytesTimeValue24 and end times through
            // SetupControllerTwoBytesTimeValue25. Each gets a title joined from the start or
            // finish label and the step label, the current hour and minute, and one address. The
            // "{0}" format returns the joined text unchanged.
            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")), model.Single_Start1Stephour, model.Single_Start1Stepmin, low_Address);
        }
        private void btnSetupSchedule_Single_2StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(311 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")), model.Single_Start2Stephour, model.Single_Start2Stepmin, low_Address);
        }


        private void btnSetupSchedule_Single_3StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(313 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")), model.Single_Start3Stephour, model.Single_Start3Stepmin, low_Address);
        }
        private void btnSetupSchedule_Single_4StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(315 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")), model.Single_Start4Stephour, model.Single_Start4Stepmin, low_Address);
        }


        private void btnSetupSchedule_Single_5StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(317 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")), model.Single_Start5Stephour, model.Single_Start5Stepmin, low_Address);
        }
        private void btnSetupSchedule_Single_6StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(319 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")), model.Single_Start6Stephour, model.Single_Start6Stepmin, low_Address);
        }
        /// <summary>
        /// End time of step 1 at 310, one above its start at 309. The other steps follow the same
        /// pattern up to 320 for step 6.
        /// </summary>
        private void btnSetupSchedule_Single_1StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(310 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")), model.Single_End1Stephour, model.Single_End1Stepmin, low_Address);
        }
        private void btnSetupSchedule_Single_2StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(312 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")), model.Single_End2Stephour, model.Single_End2Stepmin, low_Address);
        }


        private void btnSetupSchedule_Single_3StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(314 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")), model.Single_End3Stephour, model.Single_End3Stepmin, low_Address);
        }
        private void btnSetupSchedule_Single_4StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(316 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")), model.Single_End4Stephour, model.Single_End4Stepmin, low_Address);
        }


        private void btnSetupSchedule_Single_5StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(318 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")), model.Single_End5Stephour, model.Single_End5Stepmin, low_Address);
        }
        private void btnSetupSchedule_Single_6StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(320 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")), model.Single_End6Stephour, model.Single_End6Stepmin, low_Address);
        }

        /// <summary>
        /// Writes a value through the key-and-text overload of SetupControllerValue. The key is
        /// fixed to the "temp_setting" label, and the current text comes from the last child of the
        /// button's StackPanel. A sender that is not a Button, content that is not a StackPanel, or
        /// a last child that is not a TextBlock ends the call without action. An empty panel throws
        /// on the index.
        /// </summary>
        private void SetupController(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
        {
            Button button = sender as Button;
            if (button == null) return;

            StackPanel stack = button.Content as StackPanel;
            if (stack == null) return;

            string keyText = Res2Str("temp_setting");
            TextBlock valText = stack.Children[stack.Children.Count - 1] as TextBlock;
            if (keyText == null || valText== null) return;

            this.SetupControllerValue(keyText, valText.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
        }
		
		/// <summary>
		/// Same modal dialog pattern for the double window, using SetupWndEVRIZO_Double with the
		/// same shared settings object.
		/// </summary>
		private void Double_WIndow_schedule_setting_Click(object sender, RoutedEventArgs e)
        {
			if (WndSchedule_Double == null)
            {
				WndSchedule_Double = new SetupWndEVRIZO_Double(WndSinglemodel);
				WndSchedule_Double.Owner = XProtocolManager.Instance().Owner;
				WndSchedule_Double.SetBtnArrayHandler += new SetupWndEVRIZO_Double.SetBtnClickArrayDelegate(btnSchedule_Double);
				WndSchedule_Double.ShowDialog();
				WndSchedule_Double = null;
            }
        }
		/// <summary>
		/// Same index layout as the single window: 1-6 use bits, 7-12 temperatures, 13-18 start
		/// times, 19-24 end times.
		/// </summary>
		private void btnSchedule_Double(object sender, int arrayindex)
        {
            switch (arrayindex)
            {
                case (1):
                    btnSetupSchedule_Double_USE1_Click(sender, arrayindex);
                    break;
                case (2):
                    btnSetupSchedule_Double_USE2_Click(sender, arrayindex);
                    break;
				case (3):
                    btnSetupSchedule_Double_USE3_Click(sender, arrayindex);
                    break;
                case (4):
                    btnSetupSchedule_Double_USE4_Click(sender, arrayindex);
                    break;
                case (5):
                    btnSetupSchedule_Double_USE5_Click(sender, arrayindex);
                    break;
                case (6):
                    btnSetupSchedule_Double_USE6_Click(sender, arrayindex);
                    break;
                case (7):
                    btnSetupSchedule_Double_1StepTemp_Click(sender, arrayindex);
                    break;
                case (8):
                    btnSetupSchedule_Double_2StepTemp_Click(sender, arrayindex);
                    break;
                case (9):
                    btnSetupSchedule_Double_3StepTemp_Click(sender, arrayindex);
                    break;
				 case (10):
                    btnSetupSchedule_Double_4StepTemp_Click(sender, arrayindex);
                    break;
                case (11):
                    btnSetupSchedule_Double_5StepTemp_Click(sender, arrayindex);
                    break;
                case (12):
                    btnSetupSchedule_Double_6StepTemp_Click(sender, arrayindex);
                    break;
                case (13):
                    btnSetupSchedule_Double_1StepStrtTime_Click(sender, arrayindex);
                    break;
                case (14):
                    btnSetupSchedule_Double_2StepStrtTime_Click(sender, arrayindex);
                    break;
				  case (15):
                    btnSetupSchedule_Double_3StepStrtTime_Click(sender, arrayindex);
                    break;
                case (16):
                    btnSetupSchedule_Double_4StepStrtTime_Click(sender, arrayindex);
                    break;
                case (17):
                    btnSetupSchedule_Double_5StepStrtTime_Click(sender, arrayindex);
                    break;
                case (18):
                    btnSetupSchedule_Double_6StepStrtTime_Click(sender, arrayindex);
                    break;
                case (19):
                    btnSetupSchedule_Double_1StepEndTime_Click(sender, arrayindex);
                    break;
                case (20):
                    btnSetupSchedule_Double_2StepEndTime_Click(sender, arrayindex);
                    break;
                case (21):
                    btnSetupSchedule_Double_3StepEndTime_Click(sender, arrayindex);
                    break;
                case (22):
                    btnSetupSchedule_Double_4StepEndTime_Click(sender, arrayindex);
                    break;
                case (23):
                    btnSetupSchedule_Double_5StepEndTime_Click(sender, arrayindex);
                    break;
                case (24):
                    btnSetupSchedule_Double_6StepEndTime_Click(sender, arrayindex);
                    break;
                    
            }
        }

        /// <summary>
        /// Double window use bits in the word at 329, with step n at bit 1 &lt;&lt; (n-1).
        /// </summary>
        private void btnSetupSchedule_Double_USE1_Click(object sender, int arrayindex)
        {
            ushort mask = 329;
            ushort val = 1;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Double_USE2_Click(object sender, int arrayindex)
        {
            ushort mask = 329;
            ushort val = 2;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Double_USE3_Click(object sender, int arrayindex)
        {
            ushort mask = 329;
            ushort val = 4;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Double_USE4_Click(object sender, int arrayindex)
        {
            ushort mask = 329;
            ushort val = 8;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Double_USE5_Click(object sender, int arrayindex)
        {
            ushort mask = 329;
            ushort val = 16;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Double_USE6_Click(object sender, int arrayindex)
        {
            ushort mask = 329;
            ushort val = 32;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }


        /// <summary>
        /// Double window step temperatures at 342 to 347, with the same range and factor as the
        /// single window.
        /// </summary>
        private void btnSetupSchedule_Double_1StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 342, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Double_2StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 343, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Double_3StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 344, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Double_4StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 345, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Double_5StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 346, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Double_6StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 347, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }



        /// <summary>
        /// Double window times interleave from 330: step n starts at 330 + 2(n-1) and ends one
        /// higher, so step 6 starts at 340 and ends at 341.
        /// </summary>
        private void btnSetupSchedule_Double_1StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(330 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")), model.Double_Start1Stephour, model.Double_Start1Stepmin, low_Address);
        }
        private void btnSetupSchedule_Double_2StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(332 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")), model.Double_Start2Stephour, model.Double_Start2Stepmin, low_Address);
        }


        private void btnSetupSchedule_Double_3StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(334 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")), model.Double_Start3Stephour, model.Double_Start3Stepmin, low_Address);
        }
        private void btnSetupSchedule_Double_4StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(336 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")), model.Double_Start4Stephour, model.Double_Start4Stepmin, low_Address);
        }


        private void btnSetupSchedule_Double_5StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(338 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")), model.Double_Start5Stephour, model.Double_Start5Stepmin, low_Address);
        }
        private void btnSetupSchedule_Double_6StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(340 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")), model.Double_Start6Stephour, model.Double_Start6Stepmin, low_Address);
        }
        /// <summary>
        /// Double window end of step 1 at 331.
        /// </summary>
        private void btnSetupSchedule_Double_1StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(331 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")), model.Double_End1Stephour, model.Double_End1Stepmin, low_Address);
        }
        private void btnSetupSchedule_Double_2StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(333 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")), model.Double_End2Stephour, model.Double_End2Stepmin, low_Address);
        }


        private void btnSetupSchedule_Double_3StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(335 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")), model.Double_End3Stephour, model.Double_End3Stepmin, low_Address);
        }
        private void btnSetupSchedule_Double_4StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(337 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")), model.Double_End4Stephour, model.Double_End4Stepmin, low_Address);
        }


        private void btnSetupSchedule_Double_5StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(339 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")), model.Double_End5Stephour, model.Double_End5Stepmin, low_Address);
        }
        private void btnSetupSchedule_Double_6StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(341 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")), model.Double_End6Stephour, model.Double_End6Stepmin, low_Address);
        }
		
		/// <summary>
		/// Same modal dialog pattern for the floating fan, using SetupWndEVRIZO_Floating_Fan_V101.
		/// </summary>
		private void Floating_Fan_schedule_setting_Click(object sender, RoutedEventArgs e)
        {

            if (WndSchedule_Floating_Fan == null)
            {
				WndSchedule_Floating_Fan = new SetupWndEVRIZO_Floating_Fan_V101(WndSinglemodel);
                WndSchedule_Floating_Fan.Owner = XProtocolManager.Instance().Owner;
                WndSchedule_Floating_Fan.SetBtnArrayHandler += new SetupWndEVRIZO_Floating_Fan_V101.SetBtnClickArrayDelegate(btnSchedule_Floating_Fan);
                WndSchedule_Floating_Fan.ShowDialog();
                WndSchedule_Floating_Fan = null;
            }
        }
        /// <summary>
        /// Only 18 indexes are used here: 1-6 use bits, 7-12 start times and 13-18 end times. The
        /// floating fan schedule has no per-step temperature, and indexes above 18 are ignored.
        /// </summary>
        private void btnSchedule_Floating_Fan(object sender, int arrayindex)
        {
            switch (arrayindex)
            {
                case (1):
                    btnSetupSchedule_Floating_Fan_USE1_Click(sender, arrayindex);
                    break;
                case (2):
                    btnSetupSchedule_Floating_Fan_USE2_Click(sender, arrayindex);
                    break;
				case (3):
                    btnSetupSchedule_Floating_Fan_USE3_Click(sender, arrayindex);
                    break;
                case (4):
                    btnSetupSchedule_Floating_Fan_USE4_Click(sender, arrayindex);
                    break;
                case (5):
                    btnSetupSchedule_Floating_Fan_USE5_Click(sender, arrayindex);
                    break;
                case (6):
                    btnSetupSchedule_Floating_Fan_USE6_Click(sender, arrayindex);
                    break;
                case (7):
                    btnSetupSchedule_Floating_Fan_1StepStrtTime_Click(sender, arrayindex);
                    break;
                case (8):
                    btnSetupSchedule_Floating_Fan_2StepStrtTime_Click(sender, arrayindex);
                    break;
                case (9):
                    btnSetupSchedule_Floating_Fan_3StepStrtTime_Click(sender, arrayindex);
                    break;
				 case (10):
                    btnSetupSchedule_Floating_Fan_4StepStrtTime_Click(sender, arrayindex);
                    break;
                case (11):
                    btnSetupSchedule_Floating_Fan_5StepStrtTime_Click(sender, arrayindex);
                    break;
                case (12):
                    btnSetupSchedule_Floating_Fan_6StepStrtTime_Click(sender, arrayindex);
                    break;
                case (13):
                    btnSetupSchedule_Floating_Fan_1StepEndTime_Click(sender, arrayindex);
                    break;
                case (14):
                    btnSetupSchedule_Floating_Fan_2StepEndTime_Click(sender, arrayindex);
                    break;
				  case (15):
                    btnSetupSchedule_Floating_Fan_3StepEndTime_Click(sender, arrayindex);
                    break;
                case (16):
                    btnSetupSchedule_Floating_Fan_4StepEndTime_Click(sender, arrayindex);
                    break;
                case (17):
                    btnSetupSchedule_Floating_Fan_5StepEndTime_Click(sender, arrayindex);
                    break;
                case (18):
                    btnSetupSchedule_Floating_Fan_6StepEndTime_Click(sender, arrayindex);
                    break;
            }
        }
        /// <summary>
        /// Floating fan use bits in the word at 351, with step n at bit 1 &lt;&lt; (n-1).
        /// </summary>
        private void btnSetupSchedule_Floating_Fan_USE1_Click(object sender, int arrayindex)
        {
            ushort mask = 351;
            ushort val = 1;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Floating_Fan_USE2_Click(object sender, int arrayindex)
        {
            ushort mask = 351;
            ushort val = 2;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Floating_Fan_USE3_Click(object sender, int arrayindex)
        {
            ushort mask = 351;
            ushort val = 4;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Floating_Fan_USE4_Click(object sender, int arrayindex)
        {
            ushort mask = 351;
            ushort val = 8;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Floating_Fan_USE5_Click(object sender, int arrayindex)
        {
            ushort mask = 351;
            ushort val = 16;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Floating_Fan_USE6_Click(object sender, int arrayindex)
        {
            ushort mask = 351;
            ushort val = 32;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Floating fan times interleave from 352: step n starts at 352 + 2(n-1) and ends one
        /// higher, up to 362 and 363. The next two addresses, 364 and 365, hold its low and high
        /// temperatures.
        /// </summary>
        private void btnSetupSchedule_Floating_Fan_1StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(352 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")), model.Floating_Fan_Start1Stephour, model.Floating_Fan_Start1Stepmin, low_Address);
        }
        private void btnSetupSchedule_Floating_Fan_2StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(354 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")), model.Floating_Fan_Start2Stephour, model.Floating_Fan_Start2Stepmin, low_Address);
        }

        private void btnSetupSchedule_Floating_Fan_3StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(356 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")), model.Floating_Fan_Start3Stephour, model.Floating_Fan_Start3Stepmin, low_Address);
        }
        private void btnSetupSchedule_Floating_Fan_4StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(358 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")), model.Floating_Fan_Start4Stephour, model.Floating_Fan_Start4Stepmin, low_Address);
        }

        private void btnSetupSchedule_Floating_Fan_5StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(360 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")), model.Floating_Fan_Start5Stephour, model.Floating_Fan_Start5Stepmin, low_Address);
        }
        private void btnSetupSchedule_Floating_Fan_6StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(362 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")), model.Floating_Fan_Start6Stephour, model.Floating_Fan_Start6Stepmin, low_Address);
        }

        /// <summary>
        /// Floating fan end of step 1 at 353.
        /// </summary>
        private void btnSetupSchedule_Floating_Fan_1StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(353 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")), model.Floating_Fan_End1Stephour, model.Floating_Fan_End1Stepmin, low_Address);
        }
        private void btnSetupSchedule_Floating_Fan_2StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(355 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")), model.Floating_Fan_End2Stephour, model.Floating_Fan_End2Stepmin, low_Address);
        }

        private void btnSetupSchedule_Floating_Fan_3StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(357 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")), model.Floating_Fan_End3Stephour, model.Floating_Fan_End3Stepmin, low_Address);
        }
        private void btnSetupSchedule_Floating_Fan_4StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(359 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")), model.Floating_Fan_End4Stephour, model.Floating_Fan_End4Stepmin, low_Address);
        }

        private void btnSetupSchedule_Floating_Fan_5StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(361 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")), model.Floating_Fan_End5Stephour, model.Floating_Fan_End5Stepmin, low_Address);
        }
        private void btnSetupSchedule_Floating_Fan_6StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(363 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")), model.Floating_Fan_End6Stephour, model.Floating_Fan_End6Stepmin, low_Address);
        }
		
		/// <summary>
		/// Same modal dialog pattern for heating hotwater, using SetupWndEVRIZO_Heating_Hotwater.
		/// </summary>
		private void Heating_Hotwater_schedule_setting_Click(object sender, RoutedEventArgs e)
        {

            if (WndSchedule_Heating_Hotwater == null)
            {
				WndSchedule_Heating_Hotwater = new SetupWndEVRIZO_Heating_Hotwater(WndSinglemodel);
				WndSchedule_Heating_Hotwater.Owner = XProtocolManager.Instance().Owner;
				WndSchedule_Heating_Hotwater.SetBtnArrayHandler += new SetupWndEVRIZO_Heating_Hotwater.SetBtnClickArrayDelegate(btnSchedule_Heating_Hotwater);
				WndSchedule_Heating_Hotwater.ShowDialog();
				WndSchedule_Heating_Hotwater = null;
            }
        }
        /// <summary>
        /// Same 24-index layout as the single window: use bits, temperatures, start times, end
        /// times.
        /// </summary>
        private void btnSchedule_Heating_Hotwater(object sender, int arrayindex)
        {
            switch (arrayindex)
            {
                case (1):
                    btnSetupSchedule_Heating_Hotwater_USE1_Click(sender, arrayindex);
                    break;
                case (2):
                    btnSetupSchedule_Heating_Hotwater_USE2_Click(sender, arrayindex);
                    break;
				case (3):
                    btnSetupSchedule_Heating_Hotwater_USE3_Click(sender, arrayindex);
                    break;
                case (4):
                    btnSetupSchedule_Heating_Hotwater_USE4_Click(sender, arrayindex);
                    break;
                case (5):
                    btnSetupSchedule_Heating_Hotwater_USE5_Click(sender, arrayindex);
                    break;
                case (6):
                    btnSetupSchedule_Heating_Hotwater_USE6_Click(sender, arrayindex);
                    break;
                case (7):
                    btnSetupSchedule_Heating_Hotwater_1StepTemp_Click(sender, arrayindex);
                    break;
                case (8):
                    btnSetupSchedule_Heating_Hotwater_2StepTemp_Click(sender, arrayindex);
                    break;
                case (9):
                    btnSetupSchedule_Heating_Hotwater_3StepTemp_Click(sender, arrayindex);
                    break;
				 case (10):
                    btnSetupSchedule_Heating_Hotwater_4StepTemp_Click(sender, arrayindex);
                    break;
                case (11):
                    btnSetupSchedule_Heating_Hotwater_5StepTemp_Click(sender, arrayindex);
                    break;
                case (12):
                    btnSetupSchedule_Heating_Hotwater_6StepTemp_Click(sender, arrayindex);
                    break;
                case (13):
                    btnSetupSchedule_Heating_Hotwater_1StepStrtTime_Click(sender, arrayindex);
                    break;
                case (14):
                    btnSetupSchedule_Heating_Hotwater_2StepStrtTime_Click(sender, arrayindex);
                    break;
				  case (15):
                    btnSetupSchedule_Heating_Hotwater_3StepStrtTime_Click(sender, arrayindex);
                    break;
                case (16):
                    btnSetupSchedule_Heating_Hotwater_4StepStrtTime_Click(sender, arrayindex);
                    break;
                case (17):
                    btnSetupSchedule_Heating_Hotwater_5StepStrtTime_Click(sender, arrayindex);
                    break;
                case (18):
                    btnSetupSchedule_Heating_Hotwater_6StepStrtTime_Click(sender, arrayindex);
                    break;
                case (19):
                    btnSetupSchedule_Heating_Hotwater_1StepEndTime_Click(sender, arrayindex);
                    break;
                case (20):
                    btnSetupSchedule_Heating_Hotwater_2StepEndTime_Click(sender, arrayindex);
                    break;
                case (21):
                    btnSetupSchedule_Heating_Hotwater_3StepEndTime_Click(sender, arrayindex);
                    break;
                case (22):
                    btnSetupSchedule_Heating_Hotwater_4StepEndTime_Click(sender, arrayindex);
                    break;
                case (23):
                    btnSetupSchedule_Heating_Hotwater_5StepEndTime_Click(sender, arrayindex);
                    break;
                case (24):
                    btnSetupSchedule_Heating_Hotwater_6StepEndTime_Click(sender, arrayindex);
                    break;
            }
        }
        /// <summary>
        /// Heating hotwater use bits in the word at 372, with step n at bit 1 &lt;&lt; (n-1).
        /// </summary>
        private void btnSetupSchedule_Heating_Hotwater_USE1_Click(object sender, int arrayindex)
        {
            ushort mask = 372;
            ushort val = 1;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Heating_Hotwater_USE2_Click(object sender, int arrayindex)
        {
            ushort mask = 372;
            ushort val = 2;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Heating_Hotwater_USE3_Click(object sender, int arrayindex)
        {
            ushort mask = 372;
            ushort val = 4;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Heating_Hotwater_USE4_Click(object sender, int arrayindex)
        {
            ushort mask = 372;
            ushort val = 8;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Heating_Hotwater_USE5_Click(object sender, int arrayindex)
        {
            ushort mask = 372;
            ushort val = 16;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupSchedule_Heating_Hotwater_USE6_Click(object sender, int arrayindex)
        {
            ushort mask = 372;
            ushort val = 32;
            SettingBitValue3(sender, mask, val, val, Res2Str("used"), Res2Str("unused"));
        }

        /// <summary>
        /// Heating hotwater step temperatures at 385 to 390.
        /// </summary>
        private void btnSetupSchedule_Heating_Hotwater_1StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 385, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Heating_Hotwater_2StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 386, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Heating_Hotwater_3StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 387, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Heating_Hotwater_4StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 388, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Heating_Hotwater_5StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 389, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }
        private void btnSetupSchedule_Heating_Hotwater_6StepTemp_Click(object sender, int arrayindex)
        {
            SetupControllerValue(sender, "℃", 390, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        /// <summary>
        /// Heating hotwater times interleave from 373: step n starts at 373 + 2(n-1) and ends one
        /// higher, up to 383 and 384.
        /// </summary>
        private void btnSetupSchedule_Heating_Hotwater_1StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(373 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")), model.Heating_Hotwater_Start1Stephour, model.Heating_Hotwater_Start1Stepmin, low_Address);
        }
        private void btnSetupSchedule_Heating_Hotwater_2StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(375 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")), model.Heating_Hotwater_Start2Stephour, model.Heating_Hotwater_Start2Stepmin, low_Address);
        }

        private void btnSetupSchedule_Heating_Hotwater_3StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(377 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")), model.Heating_Hotwater_Start3Stephour, model.Heating_Hotwater_Start3Stepmin, low_Address);
        }
        private void btnSetupSchedule_Heating_Hotwater_4StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(379 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")), model.Heating_Hotwater_Start4Stephour, model.Heating_Hotwater_Start4Stepmin, low_Address);
        }

        private void btnSetupSchedule_Heating_Hotwater_5StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(381 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")), model.Heating_Hotwater_Start5Stephour, model.Heating_Hotwater_Start5Stepmin, low_Address);
        }
        private void btnSetupSchedule_Heating_Hotwater_6StepStrtTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(383 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")), model.Heating_Hotwater_Start6Stephour, model.Heating_Hotwater_Start6Stepmin, low_Address);
        }

        /// <summary>
        /// Heating hotwater end of step 1 at 374.
        /// </summary>
        private void btnSetupSchedule_Heating_Hotwater_1StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(374 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")), model.Heating_Hotwater_End1Stephour, model.Heating_Hotwater_End1Stepmin, low_Address);
        }
        private void btnSetupSchedule_Heating_Hotwater_2StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(376 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")), model.Heating_Hotwater_End2Stephour, model.Heating_Hotwater_End2Stepmin, low_Address);
        }

        private void btnSetupSchedule_Heating_Hotwater_3StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(378 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")), model.Heating_Hotwater_End3Stephour, model.Heating_Hotwater_End3Stepmin, low_Address);
        }
        private void btnSetupSchedule_Heating_Hotwater_4StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(380 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")), model.Heating_Hotwater_End4Stephour, model.Heating_Hotwater_End4Stepmin, low_Address);
        }

        private void btnSetupSchedule_Heating_Hotwater_5StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(382 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")), model.Heating_Hotwater_End5Stephour, model.Heating_Hotwater_End5Stepmin, low_Address);
        }
        private void btnSetupSchedule_Heating_Hotwater_6StepEndTime_Click(object sender, int arrayindex)
        {
            ushort TwoByteAddress = 0;
            ushort low_Address = (ushort)(384 + TwoByteAddress * 10);

            SetupControllerTwoBytesTimeValue25(string.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")), model.Heating_Hotwater_End6Stephour, model.Heating_Hotwater_End6Stepmin, low_Address);
        }

        /// <summary>
        /// The DI handlers share the word at 249, with one bit each: 1 single window, 2 double
        /// window, 4 heating hotwater, 8 Ra_Fan, 16 Floating_Fan, 32 DIGamwoo_Detection. Set and
        /// clear are labelled with the literals "N.C" and "N.O".
        /// </summary>
        private void DISingle_Window_Reset_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 249;
            ushort val = 1;
            SettingBitValue3(sender, mask, val, val, "N.C", "N.O");
        }
        private void DIDouble_Window_Reset_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 249;
            ushort val = 2;
            SettingBitValue3(sender, mask, val, val, "N.C", "N.O");
        }
        private void DIHeating_Hotwater_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 249;
            ushort val = 4;
            SettingBitValue3(sender, mask, val, val, "N.C", "N.O");
        }
        private void DIRa_Fan_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 249;
            ushort val = 8;
            SettingBitValue3(sender, mask, val, val, "N.C", "N.O");
        }
        private void DIFloating_Fan_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 249;
            ushort val = 16;
            SettingBitValue3(sender, mask, val, val, "N.C", "N.O");
        }
        private void DIGamwoo_Detection_Click(object sender, RoutedEventArgs e)
        {
            ushort mask = 249;
            ushort val = 32;
            SettingBitValue3(sender, mask, val, val, "N.C", "N.O");
        }
        
        /// <summary>
        /// DI times at 250 to 255 follow the same order as the DI bits, each 0 to 600 s with 0
        /// paired with the "unused" label. The current-zero flag reads recent_data[50] to [55], 200
        /// below each address.
        /// </summary>
        private void DITimeSingle_Window_Reset_Click(object sender, RoutedEventArgs e)
        {
           SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, string.Format("{0} :0~600"+Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }
        private void DITimeDouble_Window_Reset_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, string.Format("{0} :0~600"+Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }
        private void DITimeHeating_Hotwater_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }
        private void DITimeRa_Fan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }
        private void DITimeFloating_Fan_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }
        private void DITimeGamwoo_Detection_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        /// <summary>
        /// Floating fan low temperature at 364 and high temperature at 365. Each uses its own full
        /// range of -20.0 to 80.0 ℃ with factor 10.
        /// </summary>
        private void Floating_Fan_TempLow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 364, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void Floating_Fan_TempHigh_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 365, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

      /// <summary>
      /// Insulation window on/off at 391, read from recent_data[191].
      /// </summary>
      private void Insulation_Window_use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            this.SetupControllerListValue(sender, controller.recent_data[191], 391, false, items);
        }

        /// <summary>
        /// Unlike the schedule steps, the insulation window times pass two addresses to
        /// SetupControllerTwoAddressTimeValue24: 392 and 393 for the start, 394 and 395 for the
        /// end. The titles are literal Korean texts rather than Res2Str lookups.
        /// </summary>
        private void Insulation_Window_StartTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerTwoAddressTimeValue24("단열창 시작시간", this.model.Insulation_Window_StartTime_Hour, this.model.Insulation_Window_StartTime_Min, 392, 393);
        }

        private void Insulation_Window_EndTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerTwoAddressTimeValue24("단열창 종료시간", this.model.Insulation_Window_EndTime_Hour, this.model.Insulation_Window_EndTime_Min, 394, 395);
        }

        /// <summary>
        /// Open and close delays at 396 and 397 take whole seconds from 1 to 999 with factor 1. The
        /// unit text is the literal "초" in place of Res2Str("sec").
        /// </summary>
        private void OpenDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "초", 396, 1, Range2Str("1~999", "초"), 1, 999);
        }

        private void CloseDelay_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "초", 397, 1, Range2Str("1~999", "초"), 1, 999);
        }

    }
}
