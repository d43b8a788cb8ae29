/*
 * Shows a detail panel for one controller. Each incoming data frame is decoded by a model declared
 * in the XAML resources. The frame also queues a UI-thread update that adds one time-stamped point
 * per sensor to six line series on a chart. Points older than a configured window are dropped from
 * the chart. Button handlers open setup edits for numbered controller addresses, passing a unit,
 * range text and limits to base-class helpers or to XProtocolManager. Init must load the model
 * before UpdateUI or InitializeUI run, and handlers that read controller.recent_data need the
 * constructor that takes a Controller.
 */
namespace XProtocol.DetailView
{
	using System;
	using System.Collections.ObjectModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Threading;
	
	using Microsoft.Research.DynamicDataDisplay;
	using Microsoft.Research.DynamicDataDisplay.DataSources;
	
	using Common;
	using XProtocol.DetailView.Models;

	/// <summary>
	/// Interaction logic for DV_ST_MS6_V100.xaml
	/// </summary>
	public partial class DV_ST_MS6_V100 : BaseDetailView
	{
        /// <summary>
        /// Comes from the XAML resource "model", so the bindings and this code share one instance;
        /// UpdateRealtimeGraph reads its decoded values as the current sample.
        /// </summary>
        private DV_ST_MS6_V100Model model = null;
		/// <summary>
		/// Line colors indexed by series order; Init assigns and uses entries 0 to 5.
		/// </summary>
		private Color[] rt_colors = null;
		/// <summary>
		/// Delegate type that lets UpdateRealtimeGraph be queued through Dispatcher.BeginInvoke.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate();
		/// <summary>
		/// One point buffer per plotted line, in the order Init adds them: CO₂, temperature,
		/// humidity, O₂, illumination and solar. Points are appended with the current time and
		/// trimmed from the front, so each list stays in ascending Date order.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
		private ObservableCollection<RealtimeGraphItem> rtgraph_col6;

		/// <summary>
		/// Leaves controller unassigned, and UpdateUI returns at once while controller is null.
		/// </summary>
		public DV_ST_MS6_V100()
		{
			InitializeComponent();
			Init();
		}

		public DV_ST_MS6_V100(Controller ctrl)
		{
			InitializeComponent();
			controller = ctrl;
			// Shows the controller's name in the header before the model and graphs are set up.
			UpdateTextBlock(txtDetailController,controller.Name);
			Init();
		}

		private void Init()
		{
			// The "as" cast yields null if the resource is missing or of another type.
			model = Resources["model"] as DV_ST_MS6_V100Model;

			rt_colors = new Color[7];
			rt_colors[0] = Color.FromRgb(255, 0, 0);		// red
			rt_colors[1] = Color.FromRgb(0, 255, 54);		// green
			rt_colors[2] = Color.FromRgb(42, 0, 255);		// blue
			rt_colors[3] = Color.FromRgb(167, 150, 255);	// purple
			rt_colors[4] = Color.FromRgb(75, 95, 95); 		// dark slate
			rt_colors[5] = Color.FromRgb(90, 170, 107); 	// sea green
            
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            // Each line reads its collection through a data source built below; the collections
            // are observable, so the plotter can follow later adds and removes.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "CO₂");
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "온도");
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "O₂");
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "조도");
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "일사량");
		}

		/// <summary>
		/// X maps the point's Date through dateAxis to a double, so the horizontal axis is time; Y
		/// is the point's Rate.
		/// </summary>
		private EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);

			return ds;
		}

		/// <summary>
		/// Called with a raw frame; the model decodes it on the calling thread, then the graph
		/// update is queued on the plotter's dispatcher so the plotted collections are only changed
		/// on the UI thread.
		/// </summary>
		public override void UpdateUI(byte[] data)
        {
			if (controller == null)
			{
				return;
			}
			model.Update(data);

			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
        }

		/// <summary>
		/// Runs on the UI thread: first trims stale points from all six series, then appends one
		/// sample per active series, all sharing one timestamp.
		/// </summary>
		private void UpdateRealtimeGraph()
        {
			DateTime now = DateTime.Now;
			try
			{
				// Removes the oldest points while they are older than RealtimeGraphWidth minutes
				// and stops at the first newer one, relying on ascending order. Example: a width
				// of 10 gives 600 seconds, so a point 601 seconds old is removed and one 599
				// seconds old ends the loop.
				while (rtgraph_col1.Count > 0)
				{
					var new_item = rtgraph_col1[0];
					if ((DateTime.Now - new_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
					{
						rtgraph_col1.RemoveAt(0);
					}
					else
					{
						break;
					}
				}

				// Each series is trimmed on its own, because the optional series can hold fewer
				// points or have gaps.
				while (rtgraph_col2.Count > 0)
				{
					var new_item = rtgraph_col2[0];
					if ((DateTime.Now - new_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
					{
						rtgraph_col2.RemoveAt(0);
					}
					else
					{
						break;
					}
				}

				while (rtgraph_col3.Count > 0)
				{
					var new_item = rtgraph_col3[0];
					if ((DateTime.Now - new_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
					{
						rtgraph_col3.RemoveAt(0);
					}
					else
					{
						break;
					}
				}

				while (rtgraph_col4.Count > 0)
				{
					var new_item = rtgraph_col4[0];
					if ((DateTime.Now - new_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
					{
						rtgraph_col4.RemoveAt(0);
					}
					else
					{
						break;
					}
				}

				while (rtgraph_col5.Count > 0)
				{
					var new_item = rtgraph_col5[0];
					if ((DateTime.Now - new_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
					{
						rtgraph_col5.RemoveAt(0);
					}
					else
					{
						break;
					}
				}

				while (rtgraph_col6.Count > 0)
				{
					var new_item = rtgraph_col6[0];
					if ((DateTime.Now - new_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
					{
						rtgraph_col6.RemoveAt(0);
					}
					else
					{
						break;
					}
				}

				// Only the last timestamp of the first series is checked. If it is not earlier
				// than now, for example when two queued updates land in the same clock tick, no
				// series gets a point, which keeps timestamps strictly increasing.
				if (rtgraph_col1.Count > 0)
				{
					var new_item = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= new_item.Date)
					{
						return;
					}
				}

				// CO₂, temperature and humidity get a point on every update that passes the check
				// above.
				rtgraph_col1.Add(new RealtimeGraphItem()
				{
					Date = now,
					Rate = model.CO2
				});

				rtgraph_col2.Add(new RealtimeGraphItem()
				{
					Date = now,
					Rate = model.Temp
				});

				rtgraph_col3.Add(new RealtimeGraphItem()
				{
					Date = now,
					Rate = model.Humit
				});

				// O₂, illumination and solar get points only while the model's matching use flag
				// is set, so these lines show gaps while a sensor is switched off.
				if (model.O2useStatus)
				{
					rtgraph_col4.Add(new RealtimeGraphItem()
					{
						Date = now,
						Rate = model.O2GP
					});
				}

				if (model.IlluminationuseStatus)
				{
					rtgraph_col5.Add(new RealtimeGraphItem()
					{
						Date = now,
						Rate = model.IlluminationGP
					});
				}

				if (model.SolaruseStatus)
				{
					rtgraph_col6.Add(new RealtimeGraphItem()
					{
						Date = now,
						Rate = model.SolarGP
					});
				}
			}
			catch (Exception)
			{
			}
        }

		/// <summary>
		/// Resets the displayed values through the model's own Init.
		/// </summary>
		public override void InitializeUI()
		{
			model.Init();
		}

		/// <summary>
		/// Reads the button's caption from the first child of its StackPanel content. Any other
		/// layout ends in an exception, for example a null cast or a missing child, and then null
		/// is returned.
		/// </summary>
		public string GetTitle(object btn)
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
		/// Same as GetTitle but reads the third child, index 2, which the setup calls below pass
		/// along as the current value.
		/// </summary>
		public string GetCurValue(object btn)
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

		/// <summary>
		/// The O₂, illumination and solar enable switches share address 225 and use bits 0x0008,
		/// 0x0010 and 0x0020. For each, value and mask name the same single bit, and the two
		/// strings are that bit's two state labels.
		/// </summary>
		private void btnSensor_O2Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 225;
			ushort value = 0x0008;
			ushort mask = 0x0008;
			SettingBitValue3(sender, addr, value, mask, "사용함", "사용안함");
		}

		private void btnSensor_IlluminationClick(object sender, RoutedEventArgs e)
		{
			ushort addr = 225;
			ushort value = 0x0010;
			ushort mask = 0x0010;
			SettingBitValue3(sender, addr, value, mask, "사용함", "사용안함");
		}

		private void btnSensor_SolarClick(object sender, RoutedEventArgs e)
		{
			ushort addr = 225;
			ushort value = 0x0020;
			ushort mask = 0x0020;
			SettingBitValue3(sender, addr, value, mask, "사용함", "사용안함");
		}

		/// <summary>
		/// Calibration offsets use addresses 226 to 231. The range string is display text only, and
		/// the numeric limits are passed separately as the last two arguments.
		/// </summary>
		private void btnSensorCalCo2_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:-1000 ~ 1000ppm", Res2Str("range"));
			SetupControllerValue(sender, "ppm", 226, 1, range, -1000, +1000);
		}

		private void btnSensorCalTemp_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 227, 1, range, -9.9, +9.9);
		}

		private void btnSensorCalHumi_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:-9.9 ~ 9.9%", Res2Str("range"));
			SetupControllerValue(sender, "%", 228, 1, range, -9.9, +9.9);
		}

		private void btnSensorCalO2_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:-9.99 ~ 9.99%", Res2Str("range"));
			SetupControllerValue(sender, "%", 229, 1, range, -9.99, +9.99);
		}

		private void btnSensorCalIllumination_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:-1000 ~ 1000LUX", Res2Str("range"));
			SetupControllerValue(sender, "LUX", 230, 1, range, -1000, +1000);
		}

		private void btnSensorCalsolar_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:-1000 ~ 1000W/㎡", Res2Str("range"));
			SetupControllerValue(sender, "W/㎡", 231, 1, range, -1000, +1000);
		}

		/// <summary>
		/// The upper limit comes from the model's current L3 text after removing every non-digit,
		/// for example "15000 lux" becomes 15000. Any sign or decimal point is dropped too.
		/// </summary>
		private void btnSensorIllumination_L2in_Click(object sender, RoutedEventArgs e)
		{
			double max_val = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.Sensor_CorrectionIllumination_L3in, @"[^0-9]", ""));
			String range = String.Format("0~{0}lux", max_val);
			// Goes straight to XProtocolManager's IntCDAB setup rather than through
			// SetupControllerValue, passing the button's caption and current value.
			XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller,GetTitle(sender), GetCurValue(sender), "lux", 232, 1, range, 0, max_val);
		}

		/// <summary>
		/// Mirrors the handler above: the lower limit is read from the current L2 text. Each of the
		/// two settings is therefore bounded by the other's shown value.
		/// </summary>
		private void btnSensorIllumination_L3in_Click(object sender, RoutedEventArgs e)
		{
			double min_val = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(model.Sensor_CorrectionIllumination_L2in, @"[^0-9]", ""));
			String range = String.Format("{0}~200000lux", min_val);
			XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(controller, GetTitle(sender), GetCurValue(sender), "lux", 234, 1, range, min_val, 200000);
		}

		/// <summary>
		/// Solar correction points use addresses 236 and 237, both limited to 0 to 20000.
		/// </summary>
		private void btnSensorCorrectionSolar2in_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0 ~ 20000W/㎡", Res2Str("range"));
			SetupControllerValue(sender, "W/㎡", 236, 1, range, 0, 20000);
		}

		private void btnSensorCorrectionSolar3in_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0 ~ 20000W/㎡", Res2Str("range"));
			SetupControllerValue(sender, "W/㎡", 237, 1, range, 0, 20000);
		}

		/// <summary>
		/// Six sample-count settings, one per button, at addresses 252 to 257, each limited to 2 to
		/// 32.
		/// </summary>
		private void btnSensor_Sample_1_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:2 ~ 32회", Res2Str("range"));
			SetupControllerValue(sender, "회", 252, 1, range, 2, 32);
		}

		private void btnSensor_Sample_2_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:2 ~ 32회", Res2Str("range"));
			SetupControllerValue(sender, "회", 253, 1, range, 2, 32);
		}

		private void btnSensor_Sample_3_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:2 ~ 32회", Res2Str("range"));
			SetupControllerValue(sender, "회", 254, 1, range, 2, 32);
		}

		private void btnSensor_Sample_4_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:2 ~ 32회", Res2Str("range"));
			SetupControllerValue(sender, "회", 255, 1, range, 2, 32);
		}

		private void btnSensor_Sample_5_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:2 ~ 32회", Res2Str("range"));
			SetupControllerValue(sender, "회", 256, 1, range, 2, 32);
		}

		private void btnSensor_Sample_6_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:2 ~ 32회", Res2Str("range"));
			SetupControllerValue(sender, "회", 257, 1, range, 2, 32);
		}

		/// <summary>
		/// For alarm thresholds, the last argument is true when the controller's recent_data byte
		/// for this alarm is zero. The index is the address minus 200, so 238 reads
		/// recent_data[38]. The arguments before it pass 0.0 and the localized "unused" text.
		/// </summary>
		private void btnAlarmCO2L_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:1 ~ 10000ppm", Res2Str("range"));

			SetupControllerValue_SingleMatchedValue(sender, "ppm", 238, 1, range, 1, +10000, false, 0.0d, Res2Str("unused"), controller.recent_data[38] == 0);
		}

		private void btnAlarmCO2H_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:1 ~ 10000ppm", Res2Str("range"));

			SetupControllerValue_SingleMatchedValue(sender, "ppm", 239, 1, range, 1, +10000, false, 0.0d, Res2Str("unused"), controller.recent_data[39] == 0);
		}

		private void btnAlarmLowTemp_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:-20 ~ 80℃", Res2Str("range"));
			// The low and high temperature alarms share the same numeric limits and check
			// recent_data[40] and [41].
			SetupControllerValue_SingleMatchedValue(sender, "℃", 240, 1, range, -21, +80, false, 0.0d, Res2Str("unused"), controller.recent_data[40] == 0);
		}

		private void btnAlarmHighTemp_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:-20 ~ 80℃", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(sender, "℃", 241, 1, range, -21, +80, false, 0.0d, Res2Str("unused"), controller.recent_data[41] == 0);
		}

		private void btnAlarmLowHumit_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0.1 ~ 100%", Res2Str("range"));
			// The humidity alarms use addresses 242 and 243, and the O₂ alarms below use 244 and
			// 245, all limited to 0 to 100.
			SetupControllerValue_SingleMatchedValue(sender, "%", 242, 1, range, 0.0, +100.0, false, 0.0d, Res2Str("unused"), controller.recent_data[42] == 0);
		}

		private void btnAlarmHighHumit_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0.1 ~ 100%", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(sender, "%", 243, 1, range, 0.0, +100.0, false, 0.0d, Res2Str("unused"), controller.recent_data[43] == 0);
		}

		private void btnAlarmLowO2_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0 ~ 100%", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(sender, "%", 244, 1, range, 0.0, +100.0, false, 0.0d, Res2Str("unused"), controller.recent_data[44] == 0);
		}

		private void btnAlarmHighO2_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0 ~ 100%", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(sender, "%", 245, 1, range, 0.0, +100.0, false, 0.0d, Res2Str("unused"), controller.recent_data[45] == 0);
		}

		/// <summary>
		/// Illumination alarms go through the manager's IntCDAB single-matched-value call with
		/// limits 0 to 200000. They use address 246 with recent_data[46] and address 248 with
		/// recent_data[48].
		/// </summary>
		private void btnAlarmLowIllumination_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0 ~ 200000{1}", Res2Str("range"), "LUX");
			XProtocolManager.Instance().ChangeControllerSetup_IntCDAB_SingleMatchedValue(controller, GetTitle(sender), GetCurValue(sender), "LUX", 246, 1, range, 0.0d, +200000.0d, 0.0, Res2Str("unused"), controller.recent_data[46] == 0);
		}

		private void btnAlarmHighIllumination_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0 ~ 200000LUX", Res2Str("range"));
			XProtocolManager.Instance().ChangeControllerSetup_IntCDAB_SingleMatchedValue(controller, GetTitle(sender), GetCurValue(sender), "LUX", 248, 1, range, 0.0d, +200000.0d, 0.0, Res2Str("unused"), controller.recent_data[48] == 0);
		}

		/// <summary>
		/// Solar alarms use addresses 250 and 251 with recent_data[50] and [51], limited to 0 to
		/// 20000, through the base-class helper.
		/// </summary>
		private void btnAlarmLowSolar_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0 ~ 20000W/㎡", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(sender, "W/㎡", 250, 1, range, 0.0, +20000.0, false, 0.0d, Res2Str("unused"), controller.recent_data[50] == 0);
		}

		private void btnAlarmHighSolar_Click(object sender, RoutedEventArgs e)
		{
			String range = String.Format("{0}:0 ~ 20000W/㎡", Res2Str("range"));
			SetupControllerValue_SingleMatchedValue(sender, "W/㎡", 251, 1, range, 0.0, +20000.0, false, 0.0d, Res2Str("unused"), controller.recent_data[51] == 0);
		}

		/// <summary>
		/// Output type switches share address 260: A1 uses bit 0x0001 and A2 uses bit 0x0002, each
		/// labelled "0~10V" or "4~20mA".
		/// </summary>
		private void btnA1Type_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 260;
			ushort value = 0x0001;
			ushort mask = 0x0001;
			SettingBitValue3(sender, addr, value, mask, "0~10V", "4~20mA");
		}

		private void btnA2Type_Click(object sender, RoutedEventArgs e)
		{
			ushort addr = 260;
			ushort value = 0x0002;
			ushort mask = 0x0002;
			SettingBitValue3(sender, addr, value, mask, "0~10V", "4~20mA");
		}
	}
}
