/*
 * Shows one controller's live readings and settings. Each call to UpdateUI passes the raw bytes to
 * the model, hides every tab but the first for users with normal authority, and queues twenty
 * readings onto the plotter's dispatcher. There each reading is stamped with the time and appended
 * to its own series, and points older than the configured window are trimmed from the front. Most
 * of the click handlers read the controller's current value from recent_data at the write address
 * minus 200 and then open a base-class setup dialog for that address. A one-second timer blinks a
 * sign while the view is loaded.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Threading;
using System.Collections.ObjectModel;

using Common;
using XProtocol.SetupWindows;

using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
	/// <summary>
	/// Interaction logic for DV_ESSHP503.xaml
	/// </summary>
	public partial class DV_ESSHP503 : BaseDetailView
	{
		//model class
		DV_ESSHP503Model model;
		
		/// <summary>
		/// Matches UpdateRealtimeGraphCall exactly: twenty readings in series order, then the
		/// sensor mask. BeginInvoke hands its arguments to the target by position, so the count and
		/// order here, in that method and in the call inside UpdateRealtimeGraph must stay in step.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, 
															double value7, double value8, double value9, double value10, double value11, double value12, 
															double value13, double value14, double value15, double value16, double value17, double value18, 
															double value19, double value20, int nUseSensor);

		/// <summary>
		/// Holds one colour per series. Entry i draws rtgraph_col(i+1), so the array length must
		/// equal the number of series added in Init.
		/// </summary>
		private System.Windows.Media.Color[] rt_colors = null;
		/// <summary>
		/// Becomes true only after a pass that finds authority NORMAL and hides the tabs. While
		/// authority is anything else it stays false, so the check repeats on every update until
		/// the user is NORMAL, and after that it never runs again for this instance.
		/// </summary>
		private bool bCheckUserAuth = false;
		/// <summary>
		/// These are the point buffers for the twenty plotted series, in the order they are added
		/// in Init: 1 is OA, 2–15 are the coil, compressor, PHE and water sensors, 16 is superheat,
		/// and 17–20 are HP1, LP1, HP2 and LP2. Items are appended at the end in time order and
		/// removed from the front.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col8;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col9;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col10;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col11;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col12;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col13;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col14;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col15;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col16;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col17;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col18;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col19;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col20;

		/// <summary>
		/// Blinks stkFlickerSign once per second, and runs only while the view is loaded.
		/// </summary>
		DispatcherTimer flicker_sign;
		
		/// <summary>
		/// With this constructor, controller stays null, so Init does not set ControllerName and
		/// the power handler reports an invalid controller.
		/// </summary>
		public DV_ESSHP503()
		{
			// InitializeComponent has to run first, because Init reads the "model" resource and
			// the named elements (realtimePlotter, stkFlickerSign, dateAxis) that it creates.
			this.InitializeComponent();
			this.Init();
		}
		public DV_ESSHP503(Controller ctrl)
		{
			this.InitializeComponent();

			// Assigned before Init so that Init can copy the controller's Name into the model.
			controller = ctrl;
			this.Init();
		}

		private void Init()
		{
			// Uses the model instance declared in the XAML resources rather than a new one, so
			// UpdateUI and InitializeUI act on that same object.
			model = this.Resources["model"] as DV_ESSHP503Model;
			if (controller != null) model.ControllerName = controller.Name;

			rt_colors = new Color[20];
			rt_colors[0] = Color.FromRgb(0xf7, 0xdb, 0x02); //FFF7DB02
			rt_colors[1] = Color.FromRgb(0xc3, 0x00, 0x10); //FFC30010
			rt_colors[2] = Color.FromRgb(0x92, 0x00, 0x33); //FF920033
			rt_colors[3] = Color.FromRgb(0x2f, 0x4f, 0x7e); //FF2F4F7E
			rt_colors[4] = Color.FromRgb(0x25, 0x7c, 0x7b); //FF257C7B
			rt_colors[5] = Color.FromRgb(0x4c, 0x67, 0x0d); //FF4C670D
			rt_colors[6] = Color.FromRgb(0x2a, 0x3b, 0x35); //FF2A3B35
			rt_colors[7] = Color.FromRgb(0x82, 0x70, 0x26); //FF827026
			rt_colors[8] = Color.FromRgb(0xad, 0x6c, 0x07); //FFAD6C07
			rt_colors[9] = Color.FromRgb(0x63, 0x2e, 0x26); //FF632E26
			rt_colors[10] = Color.FromRgb(0xaa, 0xaf, 0xa8);    //ffaaafa8
			rt_colors[11] = Color.FromRgb(0x26, 0x22, 0x22);    //ff262222
			rt_colors[12] = Color.FromRgb(0xd7, 0x22, 0x82);    //ffd72282
			rt_colors[13] = Color.FromRgb(0xd7, 0xdb, 0x82);    //ffd7db82
			rt_colors[14] = Color.FromRgb(0xd7, 0x22, 0x35);    //ffd72235
			rt_colors[15] = Color.FromRgb(0x25, 0x22, 0x82);    //ff252282
			rt_colors[16] = Color.FromRgb(0xd7, 0x22, 0x7b);    //ffd7227b
			rt_colors[17] = Color.FromRgb(0xd7, 0x00, 0x82);    //ffd70082
			rt_colors[18] = Color.FromRgb(0xaf, 0x22, 0x82);    //ffaf2282
			rt_colors[19] = Color.FromRgb(0xd7, 0x22, 0xa8); //ffd722a8

			//Create Realtime Graph data collection
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col10 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col11 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col12 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col13 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col14 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col15 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col16 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col17 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col18 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col19 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col20 = new ObservableCollection<RealtimeGraphItem>();

			//Attach Realtime Grapth data collection to corresponding line graphs
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("oa"));
			// Every series is added the same way: its collection is wrapped as a data source,
			// drawn with thickness 2 and labelled in the legend. The order of these calls sets the
			// legend order and has to match the order of the values passed from UpdateUI. Labels 1
			// and 16 come from resources through Res2Str, and the rest are literals.
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "Coil1 In");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "Coil1 Out");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "Comp1 In");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "Comp1 Out");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "PHE1 Out");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "Water1 In");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, "Water1 Out");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, "Comp2 In");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, "Comp2 Out");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col11), rt_colors[10], 2, "Coil2 In");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col12), rt_colors[11], 2, "Coil2 Out");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col13), rt_colors[12], 2, "PHE2 Out");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col14), rt_colors[13], 2, "Water2 In");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col15), rt_colors[14], 2, "Water2 Out");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col16), rt_colors[15], 2, Res2Str("superheat_degree"));
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col17), rt_colors[16], 2, "HP1");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col18), rt_colors[17], 2, "LP1");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col19), rt_colors[18], 2, "HP2");
			realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col20), rt_colors[19], 2, "LP2");
			((FrameworkElement)this.realtimePlotter.NewLegend).HorizontalAlignment = HorizontalAlignment.Right;

			// The timer starts here at once. It is started again on Loaded and stopped on
			// Unloaded, so ticks stop when the view leaves the tree and resume when it returns.
			flicker_sign = new DispatcherTimer();
			flicker_sign.Interval = new TimeSpan(0, 0, 1);
			flicker_sign.Tick += new EventHandler(flicker_sign_Tick);
			flicker_sign.Start();
			this.Loaded += (s, e) => flicker_sign.Start();
			this.Unloaded += (s, e) => flicker_sign.Stop();
		}

		private void flicker_sign_Tick(object sender, EventArgs e)
		{
			// Flips between Visible and Collapsed on each one-second tick, so one full on-off
			// cycle takes two seconds. Because Collapsed removes the element from layout, the
			// surrounding panel reflows on each flip.
			stkFlickerSign.Visibility = stkFlickerSign.Visibility == System.Windows.Visibility.Visible ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
		}

		//make graph datasource
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			// Each item is placed by its Date, converted through dateAxis.ConvertToDouble so it
			// lines up with the plotter's date axis, and by its Rate on Y without scaling.
			EnumerableDataSource<RealtimeGraphItem> datasource = new EnumerableDataSource<RealtimeGraphItem>(rates);

			datasource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			datasource.SetYMapping(ci => ci.Rate);

			return datasource;
		}

		/// <summary>
		/// Runs in three steps: the model parses the bytes, the authority check may hide tabs, and
		/// then the readings and the sensor-use mask are queued for the chart. The model must be
		/// updated first, because both the mask and the values are read from it.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			//data update
			model.Update(data);

			// For NORMAL users, every tab except the first in tabControl.Items is hidden through
			// ShowControl. The flag limits this to one successful pass.
			if(bCheckUserAuth != true && OwnerAuthority == UserAuthority.NORMAL)
			{
				// Skips exactly one item, the first in Items order, and passes every later tab to
				// ShowControl with false.
				bool neglect = true;
				foreach(TabItem item in tabControl.Items)
				{
					if(neglect) { neglect = false; continue; }
					ShowControl(item, false);
				}	
				bCheckUserAuth = true;
			}

			//build USE flag
			int nUseSensor = 0;
			// Bit n set means series n+1 gets a point. Bits 0–14 follow the model's per-sensor use
			// flags, in the same order as the values passed below.
			if (model.SU_OA) nUseSensor |= (1 << 0);
			if (model.SU_Coil1In) nUseSensor |= (1 << 1);
			if (model.SU_Coil1Out) nUseSensor |= (1 << 2);
			if (model.SU_Comp1In) nUseSensor |= (1 << 3);
			if (model.SU_Comp1Out) nUseSensor |= (1 << 4);
			if (model.SU_PHE1Out) nUseSensor |= (1 << 5);
			if (model.SU_Water1In) nUseSensor |= (1 << 6);
			if (model.SU_Water1Out) nUseSensor |= (1 << 7);
			if (model.SU_Comp2In) nUseSensor |= (1 << 8);
			if (model.SU_Comp2Out) nUseSensor |= (1 << 9);
			if (model.SU_Coil2In) nUseSensor |= (1 << 10);
			if (model.SU_Coil2Out) nUseSensor |= (1 << 11);
			if (model.SU_PHE2Out) nUseSensor |= (1 << 12);
			if (model.SU_Water2In) nUseSensor |= (1 << 13);
			if (model.SU_Water2Out) nUseSensor |= (1 << 14);
			//superheat
			nUseSensor |= (1 << 15);
			//hp1, lp1
			nUseSensor |= (1 << 16);
			nUseSensor |= (1 << 17);
			//hp2, lp2
			nUseSensor |= (1 << 18);
			nUseSensor |= (1 << 19);

			// The arguments follow the series order from Init. For example, with only SU_OA and
			// SU_Water1Out true, the mask is 1 | 128 plus the always-set bits 15–19 (0xF8000),
			// giving 0xF8081, so only series 1, 8 and 16–20 get new points.
			this.UpdateRealtimeGraph(model.D_OATemp, model.D_Coil1InTemp, model.D_Coil1OutTemp, model.D_Comp1InTemp, model.D_Comp1OutTemp, model.D_PHE1OutTemp, model.D_Water1InTemp, model.D_Water1OutTemp, 
										model.D_Comp2InTemp, model.D_Comp2OutTemp, model.D_Coil2InTemp, model.D_Coil2OutTemp, model.D_PHE2OutTemp, model.D_Water2InTemp, model.D_Water2OutTemp, model.D_SuperHeat, 
										model.D_HP1, model.D_LP1, model.D_HP2, model.D_LP2, nUseSensor);
		}

		private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, 
											double value7, double value8, double value9, double value10, double value11, double value12,
											double value13, double value14, double value15, double value16, double value17, double value18,
											double value19, double value20, int nUseSensor)
		{
			// Queues the update on the plotter's dispatcher and returns at once. The collections
			// bound to the chart are therefore changed on that dispatcher's thread whatever thread
			// calls UpdateUI, and queued updates run in the order they were posted. The timestamp
			// is taken when the queued call runs, not when the data arrived.
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, 
															value7, value8, value9, value10, value11, value12, 
															value13, value14, value15, value16, value17, value18, 
															value19, value20, nUseSensor);
		}

		/// <summary>
		/// Removes points from the front only, and stops at the first point still inside the
		/// window. This relies on each series being in ascending time order, which the guard in
		/// UpdateRealtimeGraphCall maintains. An empty collection returns at once.
		/// </summary>
		private void RemoveExpiredDataInChart(ObservableCollection<RealtimeGraphItem> col)
		{
			while (true)
			{
				if (col.Count <= 0) break;

				RealtimeGraphItem item = col[0];
				// The window is RealtimeGraphWidth minutes. For example, a width of 5 gives 300 s,
				// so a point 301 s old is removed and one exactly 300 s old stays because the test
				// is strictly greater. The width is read on every iteration, so a change takes
				// effect at the next trim.
				if ((DateTime.Now - item.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60)) col.RemoveAt(0);
				else break;
			}
		}
		private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, 
												double value7, double value8, double value9, double value10, double value11, double value12,
												double value13, double value14, double value15, double value16, double value17, double value18,
												double value19, double value20, int nUseSensor)
		{
			// All points from one call share this single timestamp, so the twenty series stay
			// aligned on the time axis.
			DateTime newitem_time = DateTime.Now;
			try
			{
				//remove expired data
				RemoveExpiredDataInChart(rtgraph_col1);
				RemoveExpiredDataInChart(rtgraph_col2);
				RemoveExpiredDataInChart(rtgraph_col3);
				RemoveExpiredDataInChart(rtgraph_col4);
				RemoveExpiredDataInChart(rtgraph_col5);
				RemoveExpiredDataInChart(rtgraph_col6);
				RemoveExpiredDataInChart(rtgraph_col7);
				RemoveExpiredDataInChart(rtgraph_col8);
				RemoveExpiredDataInChart(rtgraph_col9);
				RemoveExpiredDataInChart(rtgraph_col10);
				RemoveExpiredDataInChart(rtgraph_col11);
				RemoveExpiredDataInChart(rtgraph_col12);
				RemoveExpiredDataInChart(rtgraph_col13);
				RemoveExpiredDataInChart(rtgraph_col14);
				RemoveExpiredDataInChart(rtgraph_col15);
				RemoveExpiredDataInChart(rtgraph_col16);
				RemoveExpiredDataInChart(rtgraph_col17);
				RemoveExpiredDataInChart(rtgraph_col18);
				RemoveExpiredDataInChart(rtgraph_col19);
				RemoveExpiredDataInChart(rtgraph_col20);

				// Only the last point of series 1 is checked. If the clock is not later than that
				// point, for example because it was set back or two calls fell on the same tick,
				// the whole sample is dropped for every series, which keeps the time order that
				// the trimming relies on. When series 1 is empty, no check is made.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem pre = rtgraph_col1[rtgraph_col1.Count - 1];
					if (newitem_time <= pre.Date) return; //if this time data is older then last item, skip it.
				}

				//New Grapth data items are added
				if((nUseSensor & (1 << 0)) > 0) rtgraph_col1.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value1 });
				// Series 2–15 get a point only when their mask bit is set. A cleared bit adds
				// nothing, and the points already held stay until they age out of the window.
				if((nUseSensor & (1 << 1)) > 0) rtgraph_col2.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value2 });
				if((nUseSensor & (1 << 2)) > 0) rtgraph_col3.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value3 });
				if((nUseSensor & (1 << 3)) > 0) rtgraph_col4.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value4 });
				if((nUseSensor & (1 << 4)) > 0) rtgraph_col5.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value5 });
				if((nUseSensor & (1 << 5)) > 0) rtgraph_col6.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value6 });
				if((nUseSensor & (1 << 6)) > 0) rtgraph_col7.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value7 });
				if((nUseSensor & (1 << 7)) > 0) rtgraph_col8.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value8 });
				if((nUseSensor & (1 << 8)) > 0) rtgraph_col9.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value9 });
				if((nUseSensor & (1 << 9)) > 0) rtgraph_col10.Add(new RealtimeGraphItem { Date = newitem_time, Rate =value10 });
				if((nUseSensor & (1 << 10)) > 0) rtgraph_col11.Add(new RealtimeGraphItem { Date = newitem_time, Rate =value11 });
				if((nUseSensor & (1 << 11)) > 0) rtgraph_col12.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value12 });
				if((nUseSensor & (1 << 12)) > 0) rtgraph_col13.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value13 });
				if((nUseSensor & (1 << 13)) > 0) rtgraph_col14.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value14 });
				if((nUseSensor & (1 << 14)) > 0) rtgraph_col15.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value15 });
				// Series 16–20 are appended without testing the mask.
				rtgraph_col16.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value16 });
				rtgraph_col17.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value17 });
				rtgraph_col18.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value18 });
				rtgraph_col19.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value19 });
				rtgraph_col20.Add(new RealtimeGraphItem { Date = newitem_time, Rate = value20 });
			}
			catch (Exception ex)
			{
				// Any exception is logged with the method name, message and stack trace and then
				// swallowed. Points appended before the failure stay, and the rest of that sample
				// is lost.
				Util.Logging.PrintLog("DV_ESSHP503::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			// This is the only handler that checks for a missing controller. It shows a localized
			// error and returns before reading recent_data.
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// Address 297 is paired with recent_data[97], following the same address-minus-200
			// rule; the raw value is cast to ushort.
			SetupChangePowerValue(297, (ushort)controller.recent_data[97]);
		}

		private void btnSetupOPMode_Click(object sender, RoutedEventArgs e)
		{
			// Options 0 and 1 are localized and option 2 is a literal. The current selection is
			// read from recent_data[102], which pairs with address 302.
			ListValueItems item = new ListValueItems();
			item.Add(0, Res2Str("cooling"));
			item.Add(1, Res2Str("heating"));
			item.Add(2, "Hybrid");
			SetupControllerListValue(sender, controller.recent_data[102], 302, false, item);
		}

		private void btnSetupHeatingTemper_Click(object sender, RoutedEventArgs e)
		{
			// The setpoint's upper limit is the raw word at index 110, the register that the
			// heating-max handler writes at 310, read as tenths. For example, raw 550 gives 55.0,
			// so the range shown is 1.0~55.0 and the upper bound passed is 55.0.
			int nValue = (int)controller.recent_data[110];
			string range = Range2Str(string.Format("1.0~{0:F1}", nValue * 0.1), "℃");
			SetupControllerValue(sender, "℃", 303, 10, range, 1, nValue * 0.1);
		}

		private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
		{
			// The lower limit is the raw word at index 112, the register that the cooling-min
			// handler writes at 312, read as tenths. For example, raw 50 gives 5.0, so the range
			// is 5.0~150.0.
			int nValue = (int)controller.recent_data[112];
			string range = Range2Str(string.Format("{0:F1}~150.0", nValue * 0.1), "℃");
			SetupControllerValue(sender, "℃", 304, 10, range, nValue * 0.1, 150);
		}

		private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
		{
			// The arguments are: title, current model value, unit, address 306, scale 1, range
			// text, and bounds 1–250. After those come a reserved value of 0 labelled "unused" and
			// a flag that is true when recent_data[106] currently holds that value. Because 0 lies
			// below the valid minimum of 1, it cannot be mistaken for a real setting. The three
			// handlers below follow the same pattern at 307–309.
			SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), model.Param_OutageRecovery, Res2Str("sec"),
	  												306, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
	  												true, 0, Res2Str("unused"), (controller.recent_data[106] == 0));
		}

		private void btnSetupPumpStopDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("pump_stop_delay"), model.Param_PumpStopDelay, Res2Str("sec"),
	  												307, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
	  												true, 0, Res2Str("unused"), (controller.recent_data[107] == 0));
		}

		private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("restarting_delay"), model.Param_RestartDelay, Res2Str("sec"),
	  												308, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
	  												true, 0, Res2Str("unused"), (controller.recent_data[108] == 0));
		}

		private void btnSetup4waySwitchingDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("4way_switching_delay"), model.Param_FourWaysSwitchingDelay, Res2Str("sec"),
	  												309, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
	  												true, 0, Res2Str("unused"), (controller.recent_data[109] == 0));
		}

		private void btnSetupHeatingMax_Click(object sender, RoutedEventArgs e)
		{
			// Unlike the handlers above, this one has no reserved "unused" value, so only
			// 1.0–150.0 °C is offered at scale 10. The value stored at 310 also caps the heating
			// setpoint in btnSetupHeatingTemper_Click.
			ParameterSetupControllerValue(Res2Str("heating_max"), model.Param_HeatingMax, "℃", 310, 10, Range2Str("1.0~150.0", "℃"), 1, 150);
		}

		private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("heating_dev"), model.Param_HeatingDev, "℃", 311, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
		}

		private void btnSetupCoolingMin_Click(object sender, RoutedEventArgs e)
		{
			// The value stored at 312 sets the lower bound of the cooling setpoint in
			// btnSetupCoolingTemper_Click.
			ParameterSetupControllerValue(Res2Str("cooling_min"), model.Param_CoolingMin, "℃", 312, 10, Range2Str("1.0~150.0", "℃"), 1, 150);
		}

		private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("cooling_dev"), model.Param_CoolingDev, "℃", 313, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
		}

		private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
		{
			// Offers three choices, 0–2, for address 314, with the current one read from
			// recent_data[114].
			ListValueItems item = new ListValueItems();
			item.Add(0, Res2Str("unused"));
			item.Add(1, Res2Str("always2"));
			item.Add(2, Res2Str("run"));
			SetupControllerListValue(Res2Str("pump_run"), controller.recent_data[114], 314, true, item);
		}

		private void btnSetupINJTemp_Click(object sender, RoutedEventArgs e)
		{
			// Uses scale 10, so the lowest valid value of 0.1 °C is raw 1. The reserved raw 0
			// ("unused") therefore sits just below every valid setting.
			SetupControllerValue_SingleMatchedValue(Res2Str("inj_temp"), model.Param_INJTemp, "℃",
	  								315, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
	  								true, 0, Res2Str("unused"), (controller.recent_data[115] == 0));
		}

		private void btnSetupINJDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("inj_dev"), model.Param_INJDev, "℃", 316, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
		}

		private void btnSetupDRHTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("drh_temp"), model.Param_DRHTemp, "℃",
	  								317, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
	  								true, 0, Res2Str("unused"), (controller.recent_data[117] == 0));
		}

		private void btnSetupDRHDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("drh_dev"), model.Param_DRHDev, "℃", 318, 10, Range2Str("1.0~30.0", "℃"), 1, 30);
		}


		private void btnSetupUseComp2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems item = new ListValueItems();
			item.Add(0, Res2Str("unused"));
			item.Add(1, Res2Str("used"));
			// Offers a two-choice switch for address 319, with the current value read from
			// recent_data[119].
			SetupControllerListValue(Res2Str("comp2_enable"), controller.recent_data[119], 319, true, item);
		}

		#region OPERATION
		//OPERATION - COOLING
		private void btnOPCoolingOutputStartDelay_Click(object sender, RoutedEventArgs e)
		{
			// The cooling group uses addresses 402–412, in this order: output start delay 402, fan
			// start delay 403, compressor start delay 404, stop delays 405–407 in the same order,
			// HPS 408, HPC 409, LPS 410, HPC deviation 411 and LPS deviation 412. These overloads
			// take the sender in place of a title string.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													402, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[202] == 0));
		}

		private void btnOPCoolingOutputStopDelay_Click(object sender, RoutedEventArgs e)
		{
			// Stop delays have no reserved "unused" value, so every value from 1 to 250 s is a
			// real setting.
			ParameterSetupControllerValue(sender, Res2Str("sec"), 405, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPCoolingCompDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													404, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[204] == 0));
		}

		private void btnOPCoolingCompStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													407, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPCoolingFanDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													403, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[203] == 0));
		}

		private void btnOPCoolingFanStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													406, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPCoolingHPS_Click(object sender, RoutedEventArgs e)
		{
			// Pressures are stored in tenths of a bar, so the valid minimum of -1.0 is raw -10.
			// The reserved raw -11 sits one step below it. Here the range text is a literal rather
			// than built through Range2Str.
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													408, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[208] == -11));
		}

		private void btnOPCoolingHPC_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													409, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[209] == -11));
		}

		private void btnOPCoolingHPCDev_Click(object sender, RoutedEventArgs e)
		{
			// Deviation settings allow 1.0–30.0 bar and have no "unused" value.
			ParameterSetupControllerValue(sender, "bar", 411, 10, "1.0~30.0bar", 1, 30);
		}

		private void btnOPCoolingLPS_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													410, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[210] == -11));
		}

		private void btnOPCoolingLPSDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 412, 10, "1.0~30.0bar", 1, 30);
		}
		//OPERATION - HEATING
		private void btnOPHeatingOutputStartDelay_Click(object sender, RoutedEventArgs e)
		{
			// The heating group uses addresses 391–401 with the same layout as cooling: start
			// delays for output, fan and compressor at 391–393, stop delays at 394–396, then HPS,
			// HPC and LPS at 397–399 and the two deviations at 400–401.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													391, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[191] == 0));
		}

		private void btnOPHeatingOutputStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													394, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPHeatingCompDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													393, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[193] == 0));
		}

		private void btnOPHeatingCompStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													396, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPHeatingFanDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													392, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[192] == 0));
		}

		private void btnOPHeatingFanStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													395, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPHeatingHPS_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													397, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[197] == -11));
		}

		private void btnOPHeatingHPC_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													398, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[198] == -11));
		}

		private void btnOPHeatingHPCDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 400, 10, "1.0~30.0bar", 1, 30);
		}

		private void btnOPHeatingLPS_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													399, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[199] == -11));
		}

		private void btnOPHeatingLPSDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 401, 10, "1.0~30.0bar", 1, 30);
		}

		/// <summary>
		/// This group uses addresses 413–423, which is the cooling layout shifted up by 11. Each
		/// reserved check reads the matching index 213–223.
		/// </summary>
		private void btnOPCHOutputStartDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													413, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[213] == 0));
		}

		private void btnOPCHOutputStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													416, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPCHCompDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													415, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[215] == 0));
		}

		private void btnOPCHCompStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													418, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPCHFanDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													414, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[214] == 0));
		}

		private void btnOPCHFanStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													417, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPCHHPS_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													419, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[219] == -11));
		}

		private void btnOPCHHPC_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													420, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[220] == -11));
		}

		private void btnOPCHHPCDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 422, 10, "1.0~30.0bar", 1, 30);
		}

		private void btnOPCHLPS_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													421, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[221] == -11));
		}

		private void btnOPCHLPSDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 423, 10, "1.0~30.0bar", 1, 30);
		}
		#endregion

		#region Defrost Operation
		//Defrost Operation
		private void btnOPDefrostOutputStartDelay_Click(object sender, RoutedEventArgs e)
		{
			// The defrost group uses addresses 424–434 with the same layout as the cooling and CH
			// groups.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													424, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[224] == 0));
		}

		private void btnOPDefrostOutputStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													427, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPDefrostCompDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													426, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[226] == 0));
		}

		private void btnOPDefrostCompStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													429, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPDefrostFanDelay_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													425, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[225] == 0));
		}

		private void btnOPDefrostFanStopDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, Res2Str("sec"),
													428, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnOPDefrostHPS_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													430, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[230] == -11));
		}

		private void btnOPDefrostHPC_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													431, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[231] == -11));
		}

		private void btnOPDefrostHPCDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 433, 10, "1.0~30.0bar", 1, 30);
		}

		private void btnOPDefrostLPS_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar",
													432, 10, "-1.0~50.0bar", -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[232] == -11));
		}

		private void btnOPDefrostLPSDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 434, 10, "1.0~30.0bar", 1, 30);
		}
		#endregion

		private void btnCPSetupPump_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 1;
			// Register 351 is a bit field, and its current value is read at index 151. Each of
			// these handlers tests one mask and passes the negated state to SetupBitControl with
			// the labels "N.C" and "N.O". For example, with recent_data[151] = 0x0009, the pump
			// bit is set, so false is passed.
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl(Res2Str("pump"), nAddr, nMask, !bStatus, "N.C", "N.O");
		}

		private void btnCPSetupFan1_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 2;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl(Res2Str("fan1"), nAddr, nMask, !bStatus, "N.C", "N.O");	
		}

		private void btnCPSetupFan2_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 4;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl(Res2Str("fan2"), nAddr, nMask, !bStatus, "N.C", "N.O");	
		}

		private void btnCPSetupComp1_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 8;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl(Res2Str("comp1"), nAddr, nMask, !bStatus, "N.C", "N.O");	
		}

		private void btnCPSetupWFS1_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 16;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl("WFS1", nAddr, nMask, !bStatus, "N.C", "N.O");	
		}

		private void btnCPSetupWFS2_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 32;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl("WFS2", nAddr, nMask, !bStatus, "N.C", "N.O");
		}

		private void btnCPSetupNPR_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 64;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl("NPR", nAddr, nMask, !bStatus, "N.C", "N.O");
		}

		private void btnCPSetupDefrost_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 128;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl(Res2Str("defrost"), nAddr, nMask, !bStatus, "N.C", "N.O");
		}

		private void btnCPSetupOCS_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 256;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl("OCS", nAddr, nMask, !bStatus, "N.C", "N.O");
		}

		private void btnCPSetupComp2_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			int nMask = 512;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl(Res2Str("comp2"), nAddr, nMask, !bStatus, "N.C", "N.O");	
		}

		private void btnCPSetupRemote_Click(object sender, RoutedEventArgs e)
		{
			UInt16 nAddr = 351;
			// Remote uses bit 11 (2048). Comp2, above, uses bit 9 (512).
			int nMask = 2048;
			bool bStatus = ((controller.recent_data[nAddr - 200] & nMask) > 0);

			SetupBitControl(Res2Str("remote"), nAddr, nMask, !bStatus, "N.C", "N.O");	
		}

		private void btnISTSetupPump_Click(object sender, RoutedEventArgs e)
		{
			// The delay addresses follow the bit positions in register 351: address = 353 + bit
			// index. So the pump (bit 0) is 353, OCS (bit 8) is 361, Comp2 (bit 9) is 362 and
			// Remote (bit 11) is 364. Each value is 1–250 s, with reserved 0 read back at index
			// address minus 200.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													353, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[153] == 0));	
		}

		private void btnISTSetupFan1_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													354, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[154] == 0));	
		}

		private void btnISTSetupFan2_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													355, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[155] == 0));	
		}

		private void btnISTSetupComp1_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													356, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[156] == 0));	
		}

		private void btnISTSetupWFS1_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 
													357, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[157] == 0));	
		}

		private void btnISTSetupWFS2_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 
													358, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[158] == 0));	
		}

		private void btnISTSetupNPR_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													359, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[159] == 0));	
		}

		private void btnISTSetupDefrost_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													360, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[160] == 0));	
		}

		private void btnISTSetupOCS_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													361, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[161] == 0));	
		}

		private void btnISTSetupComp2_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 
													362, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[162] == 0));	
		}

		private void btnISTSetupRemote_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
													364, 1, Range2Str("1~250", Res2Str("sec")), 1, 250,
													true, 0, Res2Str("unused"), (controller.recent_data[164] == 0));	
		}

		private void btnAlarmSetupHeatingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
		{
			// Alarm temperatures use addresses 371–374 at scale 10, 0.1–150.0 °C, with raw 0
			// reserved as "unused".
			SetupControllerValue_SingleMatchedValue(sender, "℃",
													372, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
													true, 0, Res2Str("unused"), (controller.recent_data[172] == 0));	
		}

		private void btnAlarmSetupCoolingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
													371, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
													true, 0, Res2Str("unused"), (controller.recent_data[171] == 0));	
		}

		private void btnAlarmSetupHeatingWaterOutLowTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "℃",
													373, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
													true, 0, Res2Str("unused"), (controller.recent_data[173] == 0));	
		}

		private void btnAlarmSetupCoolingWaterOutHighTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
													374, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
													true, 0, Res2Str("unused"), (controller.recent_data[174] == 0));	
		}

		private void btnAlarmSetupDefrostUnstable_Click(object sender, RoutedEventArgs e)
		{
			// This is a count, stored unscaled (scale 1), from 1 to 30 per hour, with 0 reserved.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("count_per_hour"),
													375, 1, Range2Str("1~30", Res2Str("count_per_hour")), 1, 30,
													true, 0, Res2Str("unused"), (controller.recent_data[175] == 0));	
		}

		private void btnAlarmSetupLPUnstable_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("count_per_hour"),
													376, 1, Range2Str("1~30", Res2Str("count_per_hour")), 1, 30,
													true, 0, Res2Str("unused"), (controller.recent_data[176] == 0));	
		}

		private void btnAlarmSetupOAInhaleTempDiff_Click(object sender, RoutedEventArgs e)
		{
			// This handler narrows the range to 0.1–30.0 °C. The reserved raw 0 is still one step
			// below the minimum of raw 1.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
													377, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30,
													true, 0, Res2Str("unused"), (controller.recent_data[177] == 0));
		}

		private void btnAlarmSetupDischargeTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
													378, 10, Range2Str("0.1~150.0", "℃"), 0.1, 150,
													true, 0, Res2Str("unused"), (controller.recent_data[178] == 0));	
		}

		private void btnAlarmSetupFreezeProtection_Click(object sender, RoutedEventArgs e)
		{
			// The valid minimum of -50.0 °C is raw -500 in tenths, so the reserved raw -501 sits
			// one step below it.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
													438, 10, Range2Str("-50.0~10.0", "℃"), -50, 10,
													true, -501, Res2Str("unused"), (controller.recent_data[238] == -501));
		}

		private void btnDefrostSetupOATemp_Click(object sender, RoutedEventArgs e)
		{
			// Defrost settings are spread over addresses 321–325, 439 and 440. Each reserved check
			// reads recent_data at that address minus 200.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
													322, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30,
													true, 0, Res2Str("unused"), (controller.recent_data[122] == 0));
		}

		private void btnDefrostSetupOACompIn_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "℃",
													439, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30,
													true, 0, Res2Str("unused"), (controller.recent_data[239] == 0));
		}

		private void btnDefrostSetupSuspendTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 
													321, 1, Range2Str("1~30", Res2Str("minute")), 1, 30,
													true, 0, Res2Str("unused"), (controller.recent_data[121] == 0));
		}

		private void btnDefrostSetupDefrostMax_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"),
													324, 1, Range2Str("1~30", Res2Str("minute")), 1, 30,
													true, 0, Res2Str("unused"), (controller.recent_data[124] == 0));
		}

		private void btnDefrostSetupOACoilOut_Click(object sender, RoutedEventArgs e)
		{
			// Unlike its neighbours, this setting has no "unused" value and always takes 0.1–30.0
			// °C.
			ParameterSetupControllerValue(sender, "℃",
													323, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30);
		}

		private void btnDefrostSetupOACoilIn_Click(object sender, RoutedEventArgs e)
		{
			// The valid minimum of -40.0 °C is raw -400, so the reserved raw -401 is one step
			// below it.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
													325, 10, Range2Str("-40.0~80.0", "℃"), -40, 80,
													true, -401, Res2Str("unused"), (controller.recent_data[125] == -401));
		}

		private void btnDefrostSetupFinHP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar", 
													440, 10, Range2Str("-1.0~50.0", "bar"), -1, 50,
													true, -11, Res2Str("unused"), (controller.recent_data[240] == -11));
		}
		
		/// <summary>
		/// Toggles one bit of a bit-field register. The current state is read from
		/// recent_data[address - 200], and its negation is passed to SetupBitControl with localized
		/// used/unused labels.
		/// </summary>
		private void SetSensorValue(string name, UInt16 address, int mask)
		{
			bool bStatus = ((controller.recent_data[address - 200] & mask) > 0);

			SetupBitControl(name, address, mask, !bStatus,
				Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Register 334 holds the use bits for OA and the first-circuit sensors, bits 0–7.
		/// </summary>
		private void btnSensorSetupUseOA_Click(object sender, RoutedEventArgs e) { SetSensorValue(Res2Str("oa"), 334, 0x0001); }
		private void btnSensorSetupUseCoil1In_Click(object sender, RoutedEventArgs e) { SetSensorValue("Coil1 In", 334, 0x0002); }
		private void btnSensorSetupUseCoil1Out_Click(object sender, RoutedEventArgs e) { SetSensorValue("Coil1 Out", 334, 0x0004); }
		private void btnSensorSetupUseComp1In_Click(object sender, RoutedEventArgs e) { SetSensorValue("Comp1 In", 334, 0x0008); }
		private void btnSensorSetupUseComp1Out_Click(object sender, RoutedEventArgs e) { SetSensorValue("Comp1 Out", 334, 0x0010); }
		private void btnSensorSetupUsePHE1Out_Click(object sender, RoutedEventArgs e) { SetSensorValue("PHE1 Out", 334, 0x0020); }
		private void btnSensorSetupUseWater1In_Click(object sender, RoutedEventArgs e) { SetSensorValue("Water1 In", 334, 0x0040); }
		private void btnSensorSetupUseWater1Out_Click(object sender, RoutedEventArgs e) { SetSensorValue("Water1 Out", 334, 0x0080); }
		/// <summary>
		/// Register 435 holds the use bits for the second-circuit sensors, bits 0–6.
		/// </summary>
		private void btnSensorSetupUseComp2In_Click(object sender, RoutedEventArgs e) { SetSensorValue("Comp2 In", 435, 0x0001); }
		private void btnSensorSetupUseComp2Out_Click(object sender, RoutedEventArgs e) { SetSensorValue("Comp2 Out", 435, 0x0002); }
		private void btnSensorSetupUseCoil2In_Click(object sender, RoutedEventArgs e) { SetSensorValue("Coil2 In", 435, 0x0004); }
		private void btnSensorSetupUseCoil2Out_Click(object sender, RoutedEventArgs e) { SetSensorValue("Coil2 Out", 435, 0x0008); }
		private void btnSensorSetupUsePHE2Out_Click(object sender, RoutedEventArgs e) { SetSensorValue("PHE2 Out", 435, 0x0010); }
		private void btnSensorSetupUseWater2In_Click(object sender, RoutedEventArgs e) { SetSensorValue("Water2 In", 435, 0x0020); }
		private void btnSensorSetupUseWater2Out_Click(object sender, RoutedEventArgs e) { SetSensorValue("Water2 Out", 435, 0x0040); }

		private void btnSensorSetupCalCoil1In_Click(object sender, RoutedEventArgs e)
		{
			// Calibration offsets are stored in tenths, with 0 a valid value and no "unused"
			// entry. Their addresses are 334 plus the sensor's series number in the chart: OA 335,
			// Coil1 In 336, and so on up to Water2 Out 349.
			ParameterSetupControllerValue(sender, "℃",
				336, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalCoil1Out_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				337, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}
		private void btnSensorSetupCalCoil2In_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				345, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalCoil2Out_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				346, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalComp1In_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				338, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalComp1Out_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				339, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalComp2In_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				343, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalComp2Out_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				344, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalWater1In_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				341, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalWater1Out_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				342, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalWater2In_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				348, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalWater2Out_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				349, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalPHE1Out_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				340, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalPHE2Out_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				347, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);
		}

		private void btnSensorSetupCalOA_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				335, 10, Range2Str("-30.0~30.0", "℃"), -30, 30);	
		}

		private void btnAOSetupSVHotWaterTemp_Click(object sender, RoutedEventArgs e)
		{
			// The valid minimum of 0.0 °C is raw 0, so the reserved raw -1 is one step below it.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
				332, 10, Range2Str("0.0~100.0", "℃"), 0, 100,
				true, -1, Res2Str("unused"), (controller.recent_data[132] == -1)); 
		}

		private void btnAOSetupSVHotWaterTempDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				333, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30);
		}

		private void btnAOSetupSVHotWaterPropMin_Click(object sender, RoutedEventArgs e)
		{
			// The minimum and maximum percentages, at addresses 441 and 442, are stored unscaled
			// and each is set on its own.
			ParameterSetupControllerValue(sender, "%", 
				441, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void btnAOSetupSVHotWaterPropMax_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "%", 
				442, 1, Range2Str("0~100", "%"), 0, 100);
		}
		private void btnAOSetupSVColdWaterTemp_Click(object sender, RoutedEventArgs e)
		{
			// The cold-water settings use addresses 330–331 and 443–444, the same arrangement as
			// the hot-water settings at 332–333 and 441–442.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 
				330, 10, Range2Str("0.0~100.0", "℃"), 0, 100,
				true, -1, Res2Str("unused"), (controller.recent_data[130] == -1)); 
		}

		private void btnAOSetupSVColdWaterTempDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "℃", 
				331, 10, Range2Str("0.1~30.0", "℃"), 0.1, 30);
		}
		private void btnAOSetupSVColdWaterPropMin_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "%", 
				443, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void btnAOSetupSVColdWaterPropMax_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "%", 
				444, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void btnAOSetupFanLP_Click(object sender, RoutedEventArgs e)
		{
			// The fan LP settings use addresses 326–329 and the fan HP settings use 445–446.
			// Pressures are in tenths of a bar, with raw -11 reserved as "unused".
			SetupControllerValue_SingleMatchedValue(sender, "bar", 
				326, 10, Range2Str("-1.0~50.0", "bar"), -1, 50,
				true, -11, Res2Str("unused"), (controller.recent_data[126] == -11)); 
		}

		private void btnAOSetupFanLPDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 
				327, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
		}

		private void btnAOSetupFanLPPropMin_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "%", 
				328, 1, Range2Str("0~100", "%"), 0, 100);
		}

		private void btnAOSetupFanLPPropMax_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "%", 
				329, 1, Range2Str("0~100", "%"), 0, 100);
		}
		private void btnAOSetupFanHP_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "bar", 
				445, 10, Range2Str("-1.0~50.0", "bar"), -1, 50,
				true, -11, Res2Str("unused"), (controller.recent_data[245] == -11)); 
		}

		private void btnAOSetupFanHPDev_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(sender, "bar", 
				446, 10, Range2Str("1.0~30.0", "bar"), 1, 30);
		}
		public override void InitializeUI()
		{
			// Only the model is reinitialised. The chart series, the authority flag and the blink
			// timer stay as they are.
			model.Init();
			
		}
	}
}
