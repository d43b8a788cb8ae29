/*
 * Shows a detail page for one controller. Each received data block goes into the model declared in
 * the XAML. The IAQ sensor rows and setup buttons are then shown or collapsed according to the
 * model's used/unused text. Seven real-time line series (CO₂, VOC, humidity, temperature, PM1.0,
 * PM2.5, PM10) are appended to on the plotter's dispatcher and trimmed to a time window. The rest
 * of the class is click handlers, each calling a base-class setup helper with either an address,
 * unit, scale, range label and limits, or an address and bit mask for flags. Init must run after
 * InitializeComponent, because it reads the model resource and the plotter that the XAML creates.
 * The seven collections, the colour array and the registered graphs all share one order, and
 * UpdateRealtimeGraph appends to them in that order with one shared timestamp.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView {
	/// <summary>
	/// Interaction logic for DV_APIAQ07_V104.xaml
	/// </summary>
	public partial class DV_APIAQ07_V104 : BaseDetailView {
        #region models
        /// <summary>
        /// Taken from the XAML resource named "model" in Init. It stays null if that resource is
        /// missing or of another type, and UpdateUI would then fail at model.Update.
        /// </summary>
        DV_APIAQ07_V104Model model;
        /// <summary>
        /// Seven line colours: index i colours the graph of rtgraph_col(i+1). Filled in Init.
        /// </summary>
        private Color[] rt_colors = null;
        #endregion

        #region variables for graph
        /// <summary>
        /// Point lists behind the plotted lines, in the order CO₂, VOC, humidity, temperature. Each
        /// holds timestamped values that UpdateRealtimeGraph appends and trims from the front once
        /// they are older than the graph width.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        /// <summary>
        /// APIAQ07_V104 추가부분
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        /// <summary>
        /// Together with rtgraph_col5, these hold the PM1.0, PM2.5 and PM10 points. All seven lists
        /// gain one point per update with the same Date, so their counts and timestamps move in
        /// step.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        #endregion
        /// <summary>
        /// Builds the view without a controller. UpdateUI then returns at once and the power image
        /// shows an error, so only the layout and the empty graph are set up.
        /// </summary>
        public DV_APIAQ07_V104() {
            InitializeComponent();
            Init();
        }

        

		/// <summary>
		/// Stores the controller before UpdateTextBlock so its Name can go in the header, then runs
		/// Init. InitializeComponent must come first because Init reads the resources and plotter
		/// it creates.
		/// </summary>
		public DV_APIAQ07_V104(Common.Controller ctrl) {
			InitializeComponent();
			this.controller = ctrl;

			UpdateTextBlock(this.txtDetailController, controller.Name);

			Init();
		}

        /// <summary>
        /// Looks up the model, fills the colour table and registers one line graph per series. It
        /// runs once per constructor; each call adds seven graphs to realtimePlotter and binds them
        /// to newly created collections.
        /// </summary>
        private void Init() {
            this.model = this.Resources["model"] as DV_APIAQ07_V104Model;
            rt_colors = new Color[7];

            // The first four colours go to CO₂, VOC, humidity and temperature in that order,
            // matching the first four AddLineGraph calls below.
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 0);
            rt_colors[2] = Color.FromRgb(0, 0, 255);
            rt_colors[3] = Color.FromRgb(255, 127, 0);
            /// <summary>
            /// PM1.0은 옅은보라, PM2.5은 청록색, PM10은 옅은갈색  
            /// 0,255,255 청록
            /// 255,186,0 갈색
            /// 255,0,255 보라
            /// </summary>
            rt_colors[4] = Color.FromRgb(255, 0, 255);
            rt_colors[5] = Color.FromRgb(0, 255, 255);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
           
            // The collections must exist before the data sources below are built, since each
            // source is created around the collection instance passed in.
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            /// <summary>
            /// APIAQ07_V104 추가부분
            /// </summary>
            this.rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();

            // define the data source
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0],
                2,
                "CO₂");
            // Labels other than CO₂ and the PM names come from Res2Str, so they follow the
            // localized resources. The line width argument 2 is the same for all seven lines.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1],
                2,
                Res2Str("voc"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3),
                rt_colors[2],
                2,
                Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4),
                rt_colors[3],
                2,
                Res2Str("temper"));
            /// <summary>
            /// APIAQ07_V104 추가부분
            /// </summary>
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5),
                rt_colors[4],
                2,
                "PM1.0");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6),
                rt_colors[5],
                2,
                "PM2.5");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7),
                rt_colors[6],
                2,
                "PM10");
        }

        /// <summary>
        /// Wraps one point list as a plot source. X is the item's Date converted through dateAxis
        /// so points sit on the time axis, and Y is its Rate value unchanged.
        /// </summary>
        private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates) {
			EnumerableDataSource<RealtimeGraphItem> graph = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// Every series goes through the same dateAxis, so points with equal Date land at the
			// same X on all seven lines.
			graph.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
			graph.SetYMapping(ci => ci.Rate);

			return graph;
		}

		/// <summary>
		/// Handles one incoming data block. With no controller it does nothing; otherwise it
		/// refreshes the model, shows or collapses the IAQ rows and buttons, and queues a graph
		/// update.
		/// </summary>
		public override void UpdateUI(byte[] data) {
			if (this.controller == null) return;

			// Must run before the IAQsensorused test, so that test and the graph values read the
			// model after this block is applied.
			model.Update(data);

			// Compares against the localized "unused" string, so any other text, including an
			// empty one, takes the else branch and shows the IAQ rows and buttons.
			if (model.IAQsensorused == Res2Str("unused")) {
				ShowTHCurrentInCurValuesPanel(this.NowCO2, false);
				ShowTHCurrentInCurValuesPanel(this.NowVOC, false);
                /// <summary>
                /// APIAQ07_V104 추가부분
                /// </summary>
                ShowTHCurrentInCurValuesPanel(this.NowPM, false);
                ShowTHCurrentInCurValuesPanel(this.NowPM25, false);
                ShowTHCurrentInCurValuesPanel(this.NowPM10, false);

                // Hides the level display and every PM and VOC setup button along with the reading
                // rows, so neither the readings nor their setup buttons appear while the sensor is
                // marked unused.
                ShowControl(this.APlevel, false);
                ShowControl(this.btnSetupPM25, false);
                ShowControl(this.btnSetupPM10, false);
                ShowControl(this.btnSetupPMVOC, false);
                /// <summary>
                /// APIAQ07_V104 추가부분, 뒷 번호가 dev로 끝나는 것들에 대한 동작.
                /// </summary>
                ShowControl(this.btnSetupPM25dev, false);
                ShowControl(this.btnSetupPM10dev, false);
                ShowControl(this.btnSetupPMVOCdev, false);
            } else // if IAQsensorused == used
            {
				// Every row and button hidden in the branch above is shown again here, so
				// switching the setting back restores the same set.
				ShowTHCurrentInCurValuesPanel(this.NowCO2, true);
				ShowTHCurrentInCurValuesPanel(this.NowVOC, true);
                /// <summary>
                /// APIAQ07_V104 추가부분
                /// </summary>
                ShowTHCurrentInCurValuesPanel(this.NowPM, true);
                ShowTHCurrentInCurValuesPanel(this.NowPM25, true);
                ShowTHCurrentInCurValuesPanel(this.NowPM10, true);

                ShowControl(this.APlevel, true);
                ShowControl(this.btnSetupPM25, true);
                ShowControl(this.btnSetupPM10, true);
                ShowControl(this.btnSetupPMVOC, true);
                /// <summary>
                /// APIAQ07_V104 추가부분, 뒷 번호가 dev로 끝나는 것들에 대한 동작.
                /// </summary>
                ShowControl(this.btnSetupPM25dev, true);
                ShowControl(this.btnSetupPM10dev, true);
                ShowControl(this.btnSetupPMVOCdev, true);
            }

			// Queued asynchronously on the plotter's dispatcher, so the graph collections change
			// only on that thread and UpdateUI does not wait. The model values appended are those
			// current when the queued call runs, not necessarily at this moment.
			this.realtimePlotter.Dispatcher.BeginInvoke(new DV_APIAQ07_V104.UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
		}

		private delegate void ShowControlDelegate(FrameworkElement element, bool bShow);

		/// <summary>
		/// Sets a row height from any thread. It runs directly when the caller is on the row's
		/// owning thread; otherwise it queues the same call on that row's dispatcher without
		/// waiting.
		/// </summary>
		private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow) {
			if (rdef.CheckAccess()) ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
			else rdef.Dispatcher.BeginInvoke(new DV_APIAQ07_V104.ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[2]
			{
        rdef,
        bShow
			});
		}
		
		private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow) {
			// A height of 45 shows the row and 0 collapses it, so a hidden row takes no space in
			// the grid.
			if (bShow) rdef.Height = new GridLength(45.0);
			else rdef.Height = new GridLength(0.0);
		}
		
		private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
		private delegate void UpdateRealtimGraphDelegate();

		/// <summary>
		/// Drops points older than the graph window from the front of every list, then appends one
		/// point per series with the same timestamp. Nothing is appended when the newest point is
		/// not older than now. Any exception is swallowed, leaving the lists as far as they got.
		/// </summary>
		private void UpdateRealtimeGraph() {
			// Captured once so all seven new points share one timestamp. The trimming loops read
			// the clock again on each check.
			DateTime dtNow = DateTime.Now;

			try {
				while(true) {
					// Each loop removes from the front while the oldest point is more than
					// RealtimeGraphWidth minutes old, and stops at the first recent one; points
					// are appended in time order, so later ones are newer. Example: a width of 10
					// gives a limit of 600 seconds, so a point 601 seconds old is removed and one
					// 599 seconds old ends the loop.
					if (this.rtgraph_col1.Count <= 0) break;
					if ((DateTime.Now - this.rtgraph_col1[0].Date).TotalSeconds > (double) XProtocolManager.Instance().RealtimeGraphWidth * 60.0) this.rtgraph_col1.RemoveAt(0);
					else break;
				}

				while(true) {
					if (this.rtgraph_col2.Count <= 0) break;
					if ((DateTime.Now - this.rtgraph_col2[0].Date).TotalSeconds > (double) XProtocolManager.Instance().RealtimeGraphWidth * 60.0) this.rtgraph_col2.RemoveAt(0);
					else break;
				}
				
				while(true) {
					if (this.rtgraph_col3.Count <= 0) break;
					if ((DateTime.Now - this.rtgraph_col3[0].Date).TotalSeconds > (double) XProtocolManager.Instance().RealtimeGraphWidth * 60.0) this.rtgraph_col3.RemoveAt(0);
					else break;
				}
				
				while(true) {
					if (this.rtgraph_col4.Count <= 0) break;
					if ((DateTime.Now - this.rtgraph_col4[0].Date).TotalSeconds > (double) XProtocolManager.Instance().RealtimeGraphWidth * 60.0) this.rtgraph_col4.RemoveAt(0);
					else break;
				}
                /// <summary>
                /// APIAQ07_V104 추가부분
                /// </summary>
                while(true) {
                    if (this.rtgraph_col5.Count <= 0) break;
                    if ((DateTime.Now - this.rtgraph_col5[0].Date).TotalSeconds > (double) XProtocolManager.Instance().RealtimeGraphWidth * 60.0) this.rtgraph_col5.RemoveAt(0);
                    else break;
                }
                
                while(true) {
                    if (this.rtgraph_col6.Count <= 0) break;
                    if ((DateTime.Now - this.rtgraph_col6[0].Date).TotalSeconds > (double) XProtocolManager.Instance().RealtimeGraphWidth * 60.0) this.rtgraph_col6.RemoveAt(0);
                    else break;
                }
                
                while(true) {
                    if (this.rtgraph_col7.Count <= 0) break;
                    if ((DateTime.Now - this.rtgraph_col7[0].Date).TotalSeconds > (double) XProtocolManager.Instance().RealtimeGraphWidth * 60.0) this.rtgraph_col7.RemoveAt(0);
                    else break;
                }

				// Only the first list is checked, which is enough because all seven gain points
				// together. If the clock has not moved past the last point, no point is added, so
				// X values keep increasing.
				if (this.rtgraph_col1.Count > 0 && dtNow <= this.rtgraph_col1[this.rtgraph_col1.Count - 1].Date) return;

                // The values are read from the model at this moment. The order of these appends
                // must match the order in which the series were registered in Init.
                this.rtgraph_col1.Add(new RealtimeGraphItem { Date = dtNow, Rate = model.CurrentCO2 });
                this.rtgraph_col2.Add(new RealtimeGraphItem { Date = dtNow, Rate = model.CurrentVOC });
                this.rtgraph_col3.Add(new RealtimeGraphItem { Date = dtNow, Rate = model.CurrentHumi });
                this.rtgraph_col4.Add(new RealtimeGraphItem { Date = dtNow, Rate = model.CurrentTemp });
                /// <summary>
                /// APIAQ07_V104 추가부분
                /// </summary>
                this.rtgraph_col5.Add(new RealtimeGraphItem { Date = dtNow, Rate = model.CurrentPM });
                this.rtgraph_col6.Add(new RealtimeGraphItem { Date = dtNow, Rate = model.CurrentPM25 });
                this.rtgraph_col7.Add(new RealtimeGraphItem { Date = dtNow, Rate = model.CurrentPM10 });
            }
            catch (Exception) { }
		}

		/// <summary>
		/// Resets through the model's own Init. The graph lists are not cleared here.
		/// </summary>
		public override void InitializeUI() {
			this.model.Init();
		}
		
		/// <summary>
		/// Without a controller, shows an error box and sends nothing; otherwise passes the current
		/// value from recent_data[49] with address 249 to the base power-setup helper. In the
		/// handlers here that read recent_data, the index is the address minus 200: for example,
		/// 256 reads index 56 and 324 reads index 124.
		/// </summary>
		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
			if (this.controller == null) {
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			SetupChangePowerValue(249, (ushort)controller.recent_data[49], 2, 1);
		}

		/// <summary>
		/// Each PM and VOC setup handler passes the address, scale 1, and the same limits shown in
		/// its range label, so changing a limit means editing both the label text and the two
		/// numbers. These six buttons are hidden while the IAQ sensor is marked unused.
		/// </summary>
		private void btnSetupPM25_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
			SetupControllerValue(sender, "㎍/㎥", 250, 1, rangestr, 0, 1000);
		}

		/// <summary>
		/// The dev variants at 251, 253 and 255 have a narrower range than their paired values at
		/// 250, 252 and 254: 0 to 300 for PM and 0 to 1000 for VOC.
		/// </summary>
		private void btnSetupPM25dev_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 300㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 251, 1, rangestr, 0, 300);
        }
		
		private void btnSetupPM10_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 252, 1, rangestr, 0, 1000);
        }

		private void btnSetupPM10dev_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 300㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 253, 1, rangestr, 0, 300);
        }
		
		/// <summary>
		/// The VOC limit here goes up to 40000, far wider than the PM limits, while the unit passed
		/// is still ㎍/㎥.
		/// </summary>
		private void btnSetupPMVOC_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 40000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 254, 1, rangestr, 0, 40000);
        }

		private void btnSetupPMVOCdev_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 255, 1, rangestr, 0, 1000);
        }

		/// <summary>
		/// Offers 0 for manual and 1 for auto, starting from the current choice in recent_data[56],
		/// and writes the result to address 256.
		/// </summary>
		private void btnSetupEafan_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            SetupControllerListValue(sender, controller.recent_data[56], 256, false, items);
		}

		/// <summary>
		/// Day flags share address 259 and each day owns one bit: Sunday 1, Monday 2, Tuesday 4, up
		/// to Saturday 64. The same bit value is passed for both bit arguments of SettingBitValue3.
		/// </summary>
		private void btnMonday_Click(object sender, RoutedEventArgs e) {
			ushort reg = 259;
			ushort bit = 2;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("run"), Res2Str("stop2"));
		}

		private void btnTuseday_Click(object sender, RoutedEventArgs e) {
			ushort reg = 259;
			ushort bit = 4;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("run"), Res2Str("stop2"));
		}

		private void btnWednesday_Click(object sender, RoutedEventArgs e) {
			ushort reg = 259;
			ushort bit = 8;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("run"), Res2Str("stop2"));
		}
		
		private void btnThursday_Click(object sender, RoutedEventArgs e) {
			ushort reg = 259;
			ushort bit = 16;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("run"), Res2Str("stop2"));
		}
		
		private void btnFriday_Click(object sender, RoutedEventArgs e) {
			ushort reg = 259;
			ushort bit = 32;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("run"), Res2Str("stop2"));
		}
		
		private void btnSaturday_Click(object sender, RoutedEventArgs e) {
			ushort reg = 259;
			ushort bit = 64;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("run"), Res2Str("stop2"));
		}
		
		/// <summary>
		/// Sunday takes the lowest bit and Monday to Saturday the next six, so the seven days use
		/// bits 0 to 6 of address 259.
		/// </summary>
		private void btnSunday_Click(object sender, RoutedEventArgs e) {
			ushort reg = 259;
			ushort bit = 1;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("run"), Res2Str("stop2"));
		}

		/// <summary>
		/// With index 0, the start time goes to address 260 and the end time to 261; index times 10
		/// would shift by 10 per step but is zero here. Hour and minute come from the model and are
		/// edited as a 24-hour time.
		/// </summary>
		private void btnFiltercleaningstarttime_Click(object sender, RoutedEventArgs e) {
			ushort index = 0;
			ushort startaddr = (ushort)(260 + index * 10);
			SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")), model.Filtercleaningstarttimehour, model.Filtercleaningstarttimemin, startaddr);
		}
		
		/// <summary>
		/// Follows the same pattern as the start time, one address higher, with the current end
		/// hour and minute taken from the model.
		/// </summary>
		private void btnFiltercleaningendtime_Click(object sender, RoutedEventArgs e) {
			ushort index = 0;
			ushort startaddr = (ushort)(261 + index * 10);
			SetupControllerTwoBytesTimeValue24(string.Format("{0}", Res2Str("filtercleaning_starttime")), model.Filtercleaningendtimehours, model.Filtercleaningendtimemin, startaddr);
		}

		/// <summary>
		/// The delay handlers pair the value 0 with the "unused" label. The last argument says
		/// whether the current value, recent_data[63] here, equals that 0.
		/// </summary>
		private void btnOutagerecovery_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, rangestr, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }

		private void btnStopdelay_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 264, 1, rangestr, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[64] == 0);
        }

		/// <summary>
		/// Damper, cyclic fan and heater delays allow up to 7200 seconds, twelve times the
		/// 600-second limit of the outage recovery and stop delays.
		/// </summary>
		private void btnDamperdelay_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0~7200{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 265, 1, rangestr, 0, 7200, true, 0, Res2Str("unused"), controller.recent_data[65] == 0);
        }

		private void btnCyclicfandelay_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0~7200{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 266, 1, rangestr, 0, 7200, true, 0, Res2Str("unused"), controller.recent_data[66] == 0);
        }

		private void btnHeaterdelay_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0~7200{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 267, 1, rangestr, 0, 7200, true, 0, Res2Str("unused"), controller.recent_data[67] == 0);
        }

		/// <summary>
		/// Weak, middle and strong wind outputs go to 268, 269 and 270 as whole percentages from 0
		/// to 100.
		/// </summary>
		private void btnWeakwind_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 268, 1, rangestr, 0, 100);
        }

		private void btnMiddlewind_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 269, 1, rangestr, 0, 100);
        }

		private void btnStrongwind_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 270, 1, rangestr, 0, 100);
        }

		/// <summary>
		/// The circulation fan output sits at 257, between the EA fan mode at 256 and the manual
		/// airflow at 258.
		/// </summary>
		private void btnCirculationfanOutput_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 257, 1, rangestr, 0, 100);
        }
		
		/// <summary>
		/// Airflow levels 0 to 3 map to off, weak, middle and strong. The current level comes from
		/// recent_data[58] and the choice is written to 258.
		/// </summary>
		private void btnEafanmanualairflow_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("off"));
            items.Add(1, Res2Str("weak_wind"));
            items.Add(2, Res2Str("middle_wind"));
            items.Add(3, Res2Str("strong_wind"));
            SetupControllerListValue(sender, controller.recent_data[58], 258, false, items);
		}

		/// <summary>
		/// PM2.5 levels use addresses 271 to 274 in the order top, good, normal, bad, each 0 to
		/// 1000 at scale 1.
		/// </summary>
		private void btnPM25Top_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 271, 1, rangestr, 0, 1000);
        }

		private void btnPM25Good_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 272, 1, rangestr, 0, 1000);
        }

		private void btnPM25normal_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 273, 1, rangestr, 0, 1000);
        }

		private void btnPM25Bad_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 274, 1, rangestr, 0, 1000);
        }

		/// <summary>
		/// PM10 levels follow at 275 to 278 in the same order and range.
		/// </summary>
		private void btnPM10Top_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 275, 1, rangestr, 0, 1000);
        }

		private void btnPM10Good_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 276, 1, rangestr, 0, 1000);
        }

		private void btnPM10normal_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 277, 1, rangestr, 0, 1000);
        }

		private void btnPM10Bad_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 1000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 278, 1, rangestr, 0, 1000);
        }

		/// <summary>
		/// VOC levels follow at 279 to 282 in the same order, with the wider range of 0 to 40000.
		/// </summary>
		private void btnVOCTop_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 40000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 279, 1, rangestr, 0, 40000);
        }

		private void btnVOCGood_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 40000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 280, 1, rangestr, 0, 40000);
        }

		private void btnVOCnormal_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 40000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 281, 1, rangestr, 0, 40000);
        }

		private void btnVOCBad_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 40000㎍/㎥", Res2Str("range"));
            SetupControllerValue(sender, "㎍/㎥", 282, 1, rangestr, 0, 40000);
        }
		
		/// <summary>
		/// Analog input enable flags share address 283, one bit each: AI1 is 1, AI2 is 2, AI3 is 4,
		/// AI4 is 8.
		/// </summary>
		private void btnAI1used_Click(object sender, RoutedEventArgs e) {
			ushort reg = 283;
			ushort bit = 1;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}
		
		private void btnAI2used_Click(object sender, RoutedEventArgs e) {
			ushort reg = 283;
			ushort bit = 2;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}
		
		private void btnAI3used_Click(object sender, RoutedEventArgs e) {
			ushort reg = 283;
			ushort bit = 4;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}
		
		private void btnAI4used_Click(object sender, RoutedEventArgs e) {
			ushort reg = 283;
			ushort bit = 8;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}
		
		/// <summary>
		/// Uses its own address, 288, with bit 1 and the same used/unused labels as the analog
		/// input flags.
		/// </summary>
		private void btnIAQsensorused_Click(object sender, RoutedEventArgs e) {
			ushort reg = 288;
			ushort bit = 1;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Scale 10 goes with one decimal place in the range label, so -10.0 to 10.0 ℃ is set in
		/// tenth-degree steps.
		/// </summary>
		private void btnAI1con_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-10.0 ~ 10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 284, 10, rangestr, -10, 10);
        }

		private void btnAI2con_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-10.0 ~ 10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 285, 10, rangestr, -10, 10);
        }

		private void btnAI3con_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-10.0 ~ 10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 286, 10, rangestr, -10, 10);
        }

		/// <summary>
		/// AI4 is offset in whole pascals at scale 1, unlike AI1 to AI3, which use tenths of a
		/// degree.
		/// </summary>
		private void btnAI4con_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-10 ~ 10Pa", Res2Str("range"));
            SetupControllerValue(sender, "Pa", 287, 1, rangestr, -10, 10);
        }

		/// <summary>
		/// Low and high temperature limits at 289 and 290 allow -999.9 to 999.9 at scale 10.
		/// </summary>
		private void btnTemplow_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-999.9 ~ 999.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 289, 10, rangestr, -999.9, 999.9);
        }

		private void btnTemphigh_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-999.9 ~ 999.9℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 290, 10, rangestr, -999.9, 999.9);
        }

		/// <summary>
		/// Static pressure limits at 291 and 292 take whole pascals from -300 to 300.
		/// </summary>
		private void btnStaticpressurelow_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-300 ~ 300Pa", Res2Str("range"));
            SetupControllerValue(sender, "Pa", 291, 1, rangestr, -300, 300);
        }

		private void btnStaticpressurehight_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-300 ~ 300Pa", Res2Str("range"));
            SetupControllerValue(sender, "Pa", 292, 1, rangestr, -300, 300);
        }
		
		/// <summary>
		/// Digital input contact types share address 293 with the labels N.C and N.O: EA fan is bit
		/// 1, circulation fan 2, heater 4.
		/// </summary>
		private void btnDIEafan_Click(object sender, RoutedEventArgs e) {
			ushort reg = 293;
			ushort bit = 1;
			SettingBitValue3(sender, reg, bit, bit, "N.C", "N.O");
		}
		
		private void btnDICirculationfan_Click(object sender, RoutedEventArgs e) {
			ushort reg = 293;
			ushort bit = 2;
			SettingBitValue3(sender, reg, bit, bit, "N.C", "N.O");
		}
		
		private void btnDIHeater_Click(object sender, RoutedEventArgs e) {
			ushort reg = 293;
			ushort bit = 4;
			SettingBitValue3(sender, reg, bit, bit, "N.C", "N.O");
		}
		
		/// <summary>
		/// Remote stop uses bit 4096, which is bit 12, so the bits between 4 and 4096 are not set
		/// by this view.
		/// </summary>
		private void btnDIRemotestop_Click(object sender, RoutedEventArgs e) {
			ushort reg = 293;
			ushort bit = 4096;
			SettingBitValue3(sender, reg, bit, bit, "N.C", "N.O");
		}
		
		/// <summary>
		/// Digital input times are in tenths of a second (scale 10), from 0.0 to 600.0, with 0
		/// paired with the unused label as for the delays.
		/// </summary>
		private void btnDITimeEafan_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0.0~600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 294, 10, rangestr, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

		private void btnDITimeCirculationfan_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0.0~600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 295, 10, rangestr, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

		private void btnDITimeHeater_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0.0~600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 296, 10, rangestr, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

		/// <summary>
		/// Remote stop's time is at 306, not 297 after the heater's 296, and its current value is
		/// read from recent_data[106] to match.
		/// </summary>
		private void btnDITimeRemotestop_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : 0.0~600.0{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 306, 10, rangestr, 0, 600, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

		private void btnLowTempAlarm_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : -1000.0~999.9{1}", Res2Str("range"), "℃");
            // For the temperature alarms, 0 is a valid reading, so -10000 marks "unused" instead.
            // The "unused" check reads recent_data[107] against the same -10000 that is passed as
            // the matched value.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 307, 10, rangestr, -1000, 999.9, true, -10000, Res2Str("unused"), (short)controller.recent_data[107] == -10000);
        }

		/// <summary>
		/// Same as the low alarm, one address higher at 308, with the current value read from
		/// recent_data[108].
		/// </summary>
		private void btnHighTempAlarm_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0} : -1000.0~999.9{1}", Res2Str("range"), "℃");
            SetupControllerValue_SingleMatchedValue(sender, "℃", 308, 10, rangestr, -1000, 999.9, true, -10000, Res2Str("unused"), (short)controller.recent_data[108] == -10000);
        }

		/// <summary>
		/// The return deviation has a lower limit of 0.1 rather than 0 and uses scale 10 for tenths
		/// of a degree.
		/// </summary>
		private void btnTempalarmreturndev_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0.1 ~ 100.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 309, 10, rangestr, 0.1, 100);
        }

		/// <summary>
		/// Each analog output type is chosen as 0, 1 or 2 for unused, EA fan or circulation fan.
		/// AO1 to AO4 use addresses 324 to 327 and read recent_data[124] to [127].
		/// </summary>
		private void btnAO1Type_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("circulation_fan"));
			SetupControllerListValue(sender, controller.recent_data[124], 324, false, items);
		}
		
		private void btnAO2Type_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("circulation_fan"));
            SetupControllerListValue(sender, controller.recent_data[125], 325, false, items);
		}
		
		private void btnAO3Type_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("circulation_fan"));
            SetupControllerListValue(sender, controller.recent_data[126], 326, false, items);
		}

		private void btnAO4Type_Click(object sender, RoutedEventArgs e) {
			ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("ea_fan"));
            items.Add(2, Res2Str("circulation_fan"));
            SetupControllerListValue(sender, controller.recent_data[127], 327, false, items);
		}

		/// <summary>
		/// Output calibration for AO1 to AO4 is at 328 to 331, in whole percent from -10 to 10.
		/// </summary>
		private void btnAO1cal_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-10 ~ 10%", Res2Str("range"));
            SetupControllerValue(sender, "%", 328, 1, rangestr, -10, 10);
        }

		private void btnAO2cal_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-10 ~ 10%", Res2Str("range"));
            SetupControllerValue(sender, "%", 329, 1, rangestr, -10, 10);
        }

		private void btnAO3cal_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-10 ~ 10%", Res2Str("range"));
            SetupControllerValue(sender, "%", 330, 1, rangestr, -10, 10);
        }

		private void btnAO4cal_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:-10 ~ 10%", Res2Str("range"));
            SetupControllerValue(sender, "%", 331, 1, rangestr, -10, 10);
        }
		
		/// <summary>
		/// Output direction flags share address 332, with bits 1, 2, 4 and 8 for AO1 to AO4,
		/// labelled reverse and direct.
		/// </summary>
		private void btnAO1dir_Click(object sender, RoutedEventArgs e) {
			ushort reg = 332;
			ushort bit = 1;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("reverse"), Res2Str("direct"));
		}
		
		private void btnAO2dir_Click(object sender, RoutedEventArgs e) {
			ushort reg = 332;
			ushort bit = 2;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("reverse"), Res2Str("direct"));
		}
		
		private void btnAO3dir_Click(object sender, RoutedEventArgs e) {
			ushort reg = 332;
			ushort bit = 4;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("reverse"), Res2Str("direct"));
		}
		
		private void btnAO4dir_Click(object sender, RoutedEventArgs e) {
			ushort reg = 332;
			ushort bit = 8;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("reverse"), Res2Str("direct"));
		}
		
		/// <summary>
		/// Offset enable flags follow the same bit layout at address 333, labelled used and unused.
		/// </summary>
		private void btnOffsetAO1_Click(object sender, RoutedEventArgs e) {
			ushort reg = 333;
			ushort bit = 1;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}
		
		private void btnOffsetAO2_Click(object sender, RoutedEventArgs e) {
			ushort reg = 333;
			ushort bit = 2;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}
		
		private void btnOffsetAO3_Click(object sender, RoutedEventArgs e) {
			ushort reg = 333;
			ushort bit = 4;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}
		
		private void btnOffsetAO4_Click(object sender, RoutedEventArgs e) {
			ushort reg = 333;
			ushort bit = 8;
			SettingBitValue3(sender, reg, bit, bit, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Acceleration times at 334 to 337 are in tenths of a second, from 0.1 to 20.0. The
		/// seconds text is joined onto the format string before formatting.
		/// </summary>
		private void btnAo1acc_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0.1 ~ 20.0" + Res2Str("sec"), Res2Str("range"));
            SetupControllerValue(sender, Res2Str("sec"), 334, 10, rangestr, 0.1, 20);
        }

		private void btnAo2acc_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0.1 ~ 20.0" + Res2Str("sec"), Res2Str("range"));
            SetupControllerValue(sender, Res2Str("sec"), 335, 10, rangestr, 0.1, 20);
        }

		private void btnAo3acc_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0.1 ~ 20.0" + Res2Str("sec"), Res2Str("range"));
            SetupControllerValue(sender, Res2Str("sec"), 336, 10, rangestr, 0.1, 20);
        }

		private void btnAo4acc_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0.1 ~ 20.0" + Res2Str("sec"), Res2Str("range"));
            SetupControllerValue(sender, Res2Str("sec"), 337, 10, rangestr, 0.1, 20);
        }

		/// <summary>
		/// Lower output limits at 338 to 341 are whole percentages from 0 to 100.
		/// </summary>
		private void btnAo1lower_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 338, 1, rangestr, 0, 100);
        }

		private void btnAo2lower_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 339, 1, rangestr, 0, 100);
        }

		private void btnAo3lower_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 340, 1, rangestr, 0, 100);
        }

		private void btnAo4lower_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 341, 1, rangestr, 0, 100);
        }

		/// <summary>
		/// Upper output limits at 342 to 345 use the same range; nothing here checks that an upper
		/// limit is above its matching lower one.
		/// </summary>
		private void btnAo1upper_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 342, 1, rangestr, 0, 100);
        }

		private void btnAo2upper_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 343, 1, rangestr, 0, 100);
        }

		private void btnAo3upper_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 344, 1, rangestr, 0, 100);
        }

		private void btnAo4upper_Click(object sender, RoutedEventArgs e) {
            string rangestr = string.Format("{0}:0 ~ 100%", Res2Str("range"));
            SetupControllerValue(sender, "%", 345, 1, rangestr, 0, 100);
        }
    }
}
