/*
 * Shows one controller's detail screen. A bound model is refreshed from raw bytes, a five-series
 * real-time plot is fed from it, and many click handlers write single settings back to the
 * controller by numeric address. UpdateUI is the inbound path: it copies the model's schedule
 * fields into a shared SetupWndEVRIZO object, hands the bytes to the model, and queues
 * UpdateRealtimeGraph on the plotter's dispatcher to trim old points and append new ones.
 * Outbound, handlers pass fixed addresses, bit masks, multipliers and ranges to base-class helpers
 * such as SetupControllerValue and SettingBitValue3. Four schedule dialogs share the
 * SetupWndEVRIZO object and report button presses by index to dispatcher methods that route each
 * index to one such handler.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using XControls;
using XProtocol.DetailView.Models;
using XProtocol.SetupWindows;
using XProtocol.SetupWindows.Models;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_SRQ_ILL_TRANSMITTER_EVRIZO_V100.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_SRQ_ILL_TRANSMITTER_EVRIZO_V100 : BaseDetailView
	{
		#region Models
		/// <summary>
		/// Taken from the XAML resource dictionary in Init rather than constructed here, so the
		/// bindings in the markup and this code work on the same instance. Every handler that reads
		/// sensor labels, schedule hours and minutes, or the use flags reads them from here.
		/// </summary>
		DV_SRQ_ILL_TRANSMITTER_EVRIZO_V100Model model;
		#endregion
		#region Window
		/// <summary>
		/// The four schedule dialog references are non-null only while their dialog's ShowDialog
		/// call is running. Each opening handler clears its reference again once the dialog closes,
		/// so the next click builds a fresh window.
		/// </summary>
		SetupWndEVRIZO_Heating_Hotwater WndSchedule_Heating_Hotwater = null;
		SetupWndEVRIZO_Floating_Fan WndSchedule_Floating_Fan = null;
		SetupWndEVRIZO_Single WndSchedule_Single = null;
		SetupWndEVRIZO_Double WndSchedule_Double = null;

		/// <summary>
		/// Created once per view and handed to all four schedule dialogs as their shared data
		/// object. UpdateUI refills its Single, Double, Floating_Fan and Heating_Hotwater fields on
		/// every update, so an open dialog can show current values through it.
		/// </summary>
		SetupWndEVRIZO WndSinglemodel = new SetupWndEVRIZO();

		#endregion
		#region Realtime data
		/// <summary>
		/// Point buffers for the five plotted series, in the order of the AddLineGraph calls in
		/// Init: col1 for SRQ, col2 temperature, col3 humidity, col4 PT1 and col5 CO2. Only
		/// UpdateRealtimeGraph adds or removes points, and it does so on the plotter's dispatcher.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1;
		ObservableCollection<RealtimeGraphItem> rtgraph_col2;
		ObservableCollection<RealtimeGraphItem> rtgraph_col3;
		ObservableCollection<RealtimeGraphItem> rtgraph_col4;
		ObservableCollection<RealtimeGraphItem> rtgraph_col5;
		/// <summary>
		/// One line colour per series, indexed 0 to 4 to match rtgraph_col1 to rtgraph_col5.
		/// </summary>
		Color[] rt_colors = null;
		#endregion

		//서버에 연결 안된 상태의 UI표시용
		public DV_SRQ_ILL_TRANSMITTER_EVRIZO_V100()
		{
			// Without a controller, the controller field stays unset and UpdateUI returns at its
			// controller guard. This view can therefore show only its initial layout and an empty
			// plot.
			InitializeComponent();

			Init();
		}

		/// <summary>
		/// The controller is assigned before Init runs, because Init copies controller.Name into
		/// the model only when the field is already non-null. Swapping these two steps would leave
		/// ControllerName unset.
		/// </summary>
		public DV_SRQ_ILL_TRANSMITTER_EVRIZO_V100(Controller ctrl)
		{
			InitializeComponent();

			UpdateTextBlock(txtDetailController, ctrl.Name);
			this.controller = ctrl;

			Init();
		}

		/// <summary>
		/// Shared by both constructors and must follow InitializeComponent, since it reads the
		/// "model" resource and the realtimePlotter and dateAxis elements created from the XAML.
		/// </summary>
		private void Init()
		{
			// The "as" cast gives null if the resource has another type, and every later use of
			// this.model would then throw.
			this.model = this.Resources["model"] as DV_SRQ_ILL_TRANSMITTER_EVRIZO_V100Model;
			if (this.controller != null)
				this.model.ControllerName = this.controller.Name;

			// Five colours for five series; index i colours the line added for rtgraph_col(i+1)
			// below.
			rt_colors = new Color[5];
			rt_colors[0] = Color.FromRgb(255, 0, 0);
			rt_colors[1] = Color.FromRgb(0, 255, 54);
			rt_colors[2] = Color.FromRgb(42, 0, 255);
			rt_colors[3] = Color.FromRgb(167, 150, 255);
			rt_colors[4] = Color.FromRgb(75, 95, 95);
			//
			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			// Each collection is created empty and wrapped by a data source below. The plot reads
			// from these same objects, so they must not be replaced later or the graph would keep
			// drawing the old ones.
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
			// Each line is drawn with thickness 2 and a legend text looked up through Res2Str. The
			// CO2 legend text is passed as a literal instead of a resource key.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("solar_radiation_quantity"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("temper"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("humi"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("pt1_sensor_zion"));
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, "CO2");
		}

		/// <summary>
		/// Wraps a point collection so the plotter can read it. X comes from each item's Date run
		/// through dateAxis.ConvertToDouble, so the points line up with the date axis, and Y is the
		/// item's Rate unchanged.
		/// </summary>
		EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> res = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// The mapping is evaluated when the plot reads the data, not here, so a point's Date
			// is converted with the axis as it is at draw time.
			res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			res.SetYMapping(ci => ci.Rate);

			return res;
		}

		//ctrl의 변경사항을 UI에 표시, 이 Detail View에 표시될 Controller (ctrl)을 data로 변경
		public override void UpdateUI(byte[] data)
		{
			// Three guards: a null or empty packet, or a view built without a controller, ends the
			// call before any state changes. In those cases neither the schedule copy, the model
			// nor the graph is touched.
			if (data == null) return;
			if (data.Length == 0) return;
			if (this.controller == null) return;

			// Copies the model's schedule state into the shared window object. This copy runs
			// before model.Update(data) below, so WndSinglemodel gets the values the model held
			// after the previous call, not those decoded from this packet. Single and Double each
			// carry six temperatures, six use flags, six start times and six end times per step.
			WndSinglemodel.SingleSetTemp1 = this.model.Single_Temp1Step;
			WndSinglemodel.SingleSetTemp2 = this.model.Single_Temp2Step;
			WndSinglemodel.SingleSetTemp3 = this.model.Single_Temp3Step;
			WndSinglemodel.SingleSetTemp4 = this.model.Single_Temp4Step;
			WndSinglemodel.SingleSetTemp5 = this.model.Single_Temp5Step;
			WndSinglemodel.SingleSetTemp6 = this.model.Single_Temp6Step;

			WndSinglemodel.SingleSetUsed1 = this.model.Single_1Step_Use;
			WndSinglemodel.SingleSetUsed2 = this.model.Single_2Step_Use;
			WndSinglemodel.SingleSetUsed3 = this.model.Single_3Step_Use;
			WndSinglemodel.SingleSetUsed4 = this.model.Single_4Step_Use;
			WndSinglemodel.SingleSetUsed5 = this.model.Single_5Step_Use;
			WndSinglemodel.SingleSetUsed6 = this.model.Single_6Step_Use;
			WndSinglemodel.SingleSetStrtTime1 = this.model.Single_Start1Step;
			WndSinglemodel.SingleSetStrtTime2 = this.model.Single_Start2Step;
			WndSinglemodel.SingleSetStrtTime3 = this.model.Single_Start3Step;
			WndSinglemodel.SingleSetStrtTime4 = this.model.Single_Start4Step;
			WndSinglemodel.SingleSetStrtTime5 = this.model.Single_Start5Step;
			WndSinglemodel.SingleSetStrtTime6 = this.model.Single_Start6Step;
			WndSinglemodel.SingleSetEndTime1 = this.model.Single_End1Step;
			WndSinglemodel.SingleSetEndTime2 = this.model.Single_End2Step;
			WndSinglemodel.SingleSetEndTime3 = this.model.Single_End3Step;
			WndSinglemodel.SingleSetEndTime4 = this.model.Single_End4Step;
			WndSinglemodel.SingleSetEndTime5 = this.model.Single_End5Step;
			WndSinglemodel.SingleSetEndTime6 = this.model.Single_End6Step;

			// The Double group follows the same six-step pattern as the Single group above, with a
			// temperature, use flag, start and end time per step.
			WndSinglemodel.DoubleSetTemp1 = this.model.Double_Temp1Step;
			WndSinglemodel.DoubleSetTemp2 = this.model.Double_Temp2Step;
			WndSinglemodel.DoubleSetTemp3 = this.model.Double_Temp3Step;
			WndSinglemodel.DoubleSetTemp4 = this.model.Double_Temp4Step;
			WndSinglemodel.DoubleSetTemp5 = this.model.Double_Temp5Step;
			WndSinglemodel.DoubleSetTemp6 = this.model.Double_Temp6Step;

			WndSinglemodel.DoubleSetUsed1 = this.model.Double_1Step_Use;
			WndSinglemodel.DoubleSetUsed2 = this.model.Double_2Step_Use;
			WndSinglemodel.DoubleSetUsed3 = this.model.Double_3Step_Use;
			WndSinglemodel.DoubleSetUsed4 = this.model.Double_4Step_Use;
			WndSinglemodel.DoubleSetUsed5 = this.model.Double_5Step_Use;
			WndSinglemodel.DoubleSetUsed6 = this.model.Double_6Step_Use;
			WndSinglemodel.DoubleSetStrtTime1 = this.model.Double_Start1Step;
			WndSinglemodel.DoubleSetStrtTime2 = this.model.Double_Start2Step;
			WndSinglemodel.DoubleSetStrtTime3 = this.model.Double_Start3Step;
			WndSinglemodel.DoubleSetStrtTime4 = this.model.Double_Start4Step;
			WndSinglemodel.DoubleSetStrtTime5 = this.model.Double_Start5Step;
			WndSinglemodel.DoubleSetStrtTime6 = this.model.Double_Start6Step;
			WndSinglemodel.DoubleSetEndTime1 = this.model.Double_End1Step;
			WndSinglemodel.DoubleSetEndTime2 = this.model.Double_End2Step;
			WndSinglemodel.DoubleSetEndTime3 = this.model.Double_End3Step;
			WndSinglemodel.DoubleSetEndTime4 = this.model.Double_End4Step;
			WndSinglemodel.DoubleSetEndTime5 = this.model.Double_End5Step;
			WndSinglemodel.DoubleSetEndTime6 = this.model.Double_End6Step;

			// The Floating_Fan group copies only use flags and start and end times. No per-step
			// temperatures are copied for it here, even though its schedule dialog can send step
			// temperatures.
			WndSinglemodel.Floating_FanSetUsed1 = this.model.Floating_Fan_1Step_Use;
			WndSinglemodel.Floating_FanSetUsed2 = this.model.Floating_Fan_2Step_Use;
			WndSinglemodel.Floating_FanSetUsed3 = this.model.Floating_Fan_3Step_Use;
			WndSinglemodel.Floating_FanSetUsed4 = this.model.Floating_Fan_4Step_Use;
			WndSinglemodel.Floating_FanSetUsed5 = this.model.Floating_Fan_5Step_Use;
			WndSinglemodel.Floating_FanSetUsed6 = this.model.Floating_Fan_6Step_Use;
			WndSinglemodel.Floating_FanSetStrtTime1 = this.model.Floating_Fan_Start1Step;
			WndSinglemodel.Floating_FanSetStrtTime2 = this.model.Floating_Fan_Start2Step;
			WndSinglemodel.Floating_FanSetStrtTime3 = this.model.Floating_Fan_Start3Step;
			WndSinglemodel.Floating_FanSetStrtTime4 = this.model.Floating_Fan_Start4Step;
			WndSinglemodel.Floating_FanSetStrtTime5 = this.model.Floating_Fan_Start5Step;
			WndSinglemodel.Floating_FanSetStrtTime6 = this.model.Floating_Fan_Start6Step;
			WndSinglemodel.Floating_FanSetEndTime1 = this.model.Floating_Fan_End1Step;
			WndSinglemodel.Floating_FanSetEndTime2 = this.model.Floating_Fan_End2Step;
			WndSinglemodel.Floating_FanSetEndTime3 = this.model.Floating_Fan_End3Step;
			WndSinglemodel.Floating_FanSetEndTime4 = this.model.Floating_Fan_End4Step;
			WndSinglemodel.Floating_FanSetEndTime5 = this.model.Floating_Fan_End5Step;
			WndSinglemodel.Floating_FanSetEndTime6 = this.model.Floating_Fan_End6Step;

			// The Heating_Hotwater group again carries temperature, use flag, start and end time
			// for each of its six steps.
			WndSinglemodel.Heating_HotwaterSetTemp1 = this.model.Heating_Hotwater_Temp1Step;
			WndSinglemodel.Heating_HotwaterSetTemp2 = this.model.Heating_Hotwater_Temp2Step;
			WndSinglemodel.Heating_HotwaterSetTemp3 = this.model.Heating_Hotwater_Temp3Step;
			WndSinglemodel.Heating_HotwaterSetTemp4 = this.model.Heating_Hotwater_Temp4Step;
			WndSinglemodel.Heating_HotwaterSetTemp5 = this.model.Heating_Hotwater_Temp5Step;
			WndSinglemodel.Heating_HotwaterSetTemp6 = this.model.Heating_Hotwater_Temp6Step;

			WndSinglemodel.Heating_HotwaterSetUsed1 = this.model.Heating_Hotwater_1Step_Use;
			WndSinglemodel.Heating_HotwaterSetUsed2 = this.model.Heating_Hotwater_2Step_Use;
			WndSinglemodel.Heating_HotwaterSetUsed3 = this.model.Heating_Hotwater_3Step_Use;
			WndSinglemodel.Heating_HotwaterSetUsed4 = this.model.Heating_Hotwater_4Step_Use;
			WndSinglemodel.Heating_HotwaterSetUsed5 = this.model.Heating_Hotwater_5Step_Use;
			WndSinglemodel.Heating_HotwaterSetUsed6 = this.model.Heating_Hotwater_6Step_Use;
			WndSinglemodel.Heating_HotwaterSetStrtTime1 = this.model.Heating_Hotwater_Start1Step;
			WndSinglemodel.Heating_HotwaterSetStrtTime2 = this.model.Heating_Hotwater_Start2Step;
			WndSinglemodel.Heating_HotwaterSetStrtTime3 = this.model.Heating_Hotwater_Start3Step;
			WndSinglemodel.Heating_HotwaterSetStrtTime4 = this.model.Heating_Hotwater_Start4Step;
			WndSinglemodel.Heating_HotwaterSetStrtTime5 = this.model.Heating_Hotwater_Start5Step;
			WndSinglemodel.Heating_HotwaterSetStrtTime6 = this.model.Heating_Hotwater_Start6Step;
			WndSinglemodel.Heating_HotwaterSetEndTime1 = this.model.Heating_Hotwater_End1Step;
			WndSinglemodel.Heating_HotwaterSetEndTime2 = this.model.Heating_Hotwater_End2Step;
			WndSinglemodel.Heating_HotwaterSetEndTime3 = this.model.Heating_Hotwater_End3Step;
			WndSinglemodel.Heating_HotwaterSetEndTime4 = this.model.Heating_Hotwater_End4Step;
			WndSinglemodel.Heating_HotwaterSetEndTime5 = this.model.Heating_Hotwater_End5Step;
			WndSinglemodel.Heating_HotwaterSetEndTime6 = this.model.Heating_Hotwater_End6Step;
			// Called after all the assignments, so whatever refresh UIUpdate performs works on the
			// complete set of copied values.
			WndSinglemodel.UIUpdate();

			// Decodes the new packet into the bound model. The graph refresh is queued afterwards
			// with BeginInvoke, so it runs later on the plotter's dispatcher thread and reads the
			// values this call has just stored. The collections are touched only on that thread
			// even when UpdateUI is called from another.
			this.model.Update(data);

			//실시간 SRQ / 온습도 /PT1/ cO2 그래프
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraph));
		}

		/// <summary>
		/// A parameterless delegate type is needed only to hand UpdateRealtimeGraph to
		/// Dispatcher.BeginInvoke, which takes a Delegate.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate();

		/// <summary>
		/// Keeps each series a sliding time window: first it drops points at the front that are
		/// older than the configured width, then it appends one point per enabled sensor stamped
		/// with a single shared time. The front-only removal relies on points being appended in
		/// time order, so the oldest is always at index 0.
		/// </summary>
		private void UpdateRealtimeGraph()
		{
			// One timestamp for all series appended in this call, so the SRQ, temperature,
			// humidity, PT1 and CO2 points of one update share the same X position.
			DateTime now = DateTime.Now;
			// Any exception in the trimming or appending is caught and discarded, so a failure
			// leaves that update's points missing but never reaches the dispatcher.
			try
			{
				//지우기
				RealtimeGraphItem item;
				// Removes from the front while the oldest point is older than RealtimeGraphWidth
				// minutes. With a width of 10 the limit is 600 seconds: a point 601 seconds old is
				// removed, and the loop stops at the first point 600 seconds old or newer. An
				// empty collection ends the loop at once.
				while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
						item = rtgraph_col1[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col1.RemoveAt(0);
						else break;
					}
					else break;
				}

				// The same trimming is applied to each of the other four series in turn, each with
				// its own loop.
				while (true)
				{
					if (rtgraph_col2.Count > 0)
					{
						item = rtgraph_col2[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col2.RemoveAt(0);
						else break;
					}
					else break;
				}

				while (true)
				{
					if (rtgraph_col3.Count > 0)
					{
						item = rtgraph_col3[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col3.RemoveAt(0);
						else break;
					}
					else break;
				}

				while (true)
				{
					if (rtgraph_col4.Count > 0)
					{
						item = rtgraph_col4[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col4.RemoveAt(0);
						else break;
					}
					else break;
				}
				// Each loop re-reads DateTime.Now and the configured width on every pass, so a
				// width change takes effect on the next refresh.
				while (true)
				{
					if (rtgraph_col5.Count > 0)
					{
						item = rtgraph_col5[0];
						if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
							rtgraph_col5.RemoveAt(0);
						else break;
					}
					else break;
				}
				//안 지워진 것 확인
				if (rtgraph_col1.Count > 0)
				{
					// Only the SRQ series is checked for ordering. If its newest point is not
					// older than now, for example when queued refreshes run with an equal or later
					// stamp already added, the whole append step is skipped and all five series
					// miss this update.
					item = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= item.Date) return;   //최근에 추가된 것보다 이전 시각이라면 pass
				}
				// A series gets a point only while its sensor flag is set, so a disabled sensor's
				// line stops growing and its old points age out through the trimming above.
				if (this.model.Sensor_SRQ_Use)
					this.rtgraph_col1.Add(new RealtimeGraphItem()
					{
						Date = now,
						Rate = this.model.SRQ
					});
				// The temperature and humidity series share one flag, so they always gain points
				// together.
				if (this.model.Sensor_TH_Use)
				{
					this.rtgraph_col2.Add(new RealtimeGraphItem()
					{
						Date = now,
						Rate = this.model.Temp
					});
					this.rtgraph_col3.Add(new RealtimeGraphItem()
					{
						Date = now,
						Rate = this.model.Humi
					});
				}
				// PT1 values go to the fourth series and CO2 to the fifth, matching the legend
				// order set up in Init.
				if (this.model.Sensor_PT1_Use)
					this.rtgraph_col4.Add(new RealtimeGraphItem()
					{
						Date = now,
						Rate = this.model.PT1
					});
				// The CO2 reading is gated by STHC250_USE rather than by a Sensor_*_Use flag like
				// the other series.
				if (this.model.STHC250_USE)
				{
					this.rtgraph_col5.Add(new RealtimeGraphItem()
					{
						Date = now,
						Rate = this.model.STHC250_CO2
					});
				}
			}
			catch (Exception) { }
		}

		/// <summary>
		/// 타 thread에서 InitializeUI함수 호출 금지!
		/// XProtocolManager 클래스 인스턴스가 가진 스레드에서만 생성해줄 것
		/// </summary>
		public override void InitializeUI()
		{
			// Only the model is reset here; the five graph collections keep their points and are
			// trimmed only by later refreshes.
			this.model.Init();
		}
		/// <summary>
		/// Asks for confirmation and sends one value. Users at NORMAL authority are turned away
		/// before any dialog appears. The question shown depends on whether the mask bits are set
		/// in the current value.
		/// </summary>
		protected void SetupChangeDefrostValuecus(ushort address, ushort value, ushort mask, ushort realmask)
		{
			if (this.OwnerAuthority == UserAuthority.NORMAL)
			{
				MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// For example, value 0x0005 with mask 0x0004 gives 4, which is greater than 0, so use
			// is true and the stop question is asked; with mask 0x0002 the result is 0 and the
			// start question is asked.
			bool use = (value & mask) > 0;
			MessageBoxResult msg_res;
			if (use)
				msg_res = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
			else msg_res = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
			// Only an explicit No cancels; closing with Yes continues to the send.
			if (msg_res == MessageBoxResult.No) return;

			// The realmask bits are ORed into the current value and the other bits are kept. For
			// example, 0x0005 | 0x0100 gives 0x0105. No bits are cleared here.
			ushort sendval = (ushort)(value | realmask);
			Console.WriteLine(value);
			// The confirmation title pairs the defrost label with run when use is true and stop
			// otherwise.
			string title = string.Format("{0} : {1}", Res2Str("defrost"), use ? Res2Str("run") : Res2Str("stop"));

			// The last argument is 1 when the mask bits were set and 0 when they were not, and 2
			// is passed as a fixed argument. The boolean result picks which message box follows.
			if (this.SetValueForController(address, sendval, title, 2, use ? 1 : 0))
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
			}
			else
			{
				// On failure the text shown is whatever XProtocolManager holds in DisplayErrMsg,
				// not a message built here.
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}

		/// <summary>
		/// Power toggling needs a controller, so a view made with the parameterless constructor
		/// shows an error instead of sending.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (this.controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			// Passes address 245 with the current raw value from recent_data[45]. Throughout this
			// file a recent_data index n is paired with address 200 + n, so 45 goes with 245.
			SetupChangePowerValue(245, (ushort)this.controller.recent_data[45], 2, 1);
		}

		//UI에 표시할 타이틀(상단버튼 타이틀 얻기)
		public string GetTitle(object btn)
		{
			try
			{
				// Expects a Button whose Content is a StackPanel with the title TextBlock as its
				// first child. Any other shape leads to a failed cast or null dereference inside
				// the try, and the method returns null instead of throwing.
				return ((((btn as Button).Content as StackPanel).Children[0]) as TextBlock).Text;
			}
			catch (Exception)
			{
				return null;
			}
		}
		// UI에 보여질 설정 현재 값
		public string GetCurValue(object btn)
		{
			try
			{
				// Same layout rule as GetTitle, but reads the second child, the TextBlock showing
				// the current setting. A panel with fewer than two children also ends in null.
				return ((((btn as Button).Content as StackPanel).Children[1]) as TextBlock).Text;
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Offers three choices for the AI1 input: 0 unused, 1 illumination and 2 external
		/// insolation. The label chosen here later steers AI1Min_Click, AI1Max_Click and
		/// ILLCal_Click, which compare the model's Sensor_AI1 text against the same two resource
		/// strings.
		/// </summary>
		private void AI1Sensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lis = new ListValueItems();
			lis.Add(0, Res2Str("unused"));
			lis.Add(1, Res2Str("illumination"));
			lis.Add(2, Res2Str("external_insolation"));
			// Current value comes from recent_data[78] and the new value is written to 278. These
			// sensor handlers read controller.recent_data directly, so they need a view built with
			// a controller.
			SetupControllerListValue(sender, this.controller.recent_data[78], 278, false, lis);
		}
		private void SRQSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lis = new ListValueItems();
			lis.Add(0, Res2Str("unused"));
			lis.Add(1, Res2Str("used"));
			// The SRQ sensor switch uses the plain 0/1 list; address 279 pairs with
			// recent_data[79].
			SetupControllerListValue(sender, this.controller.recent_data[79], 279, false, lis);
		}
		private void PT1Sensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lis = new ListValueItems();
			lis.Add(0, Res2Str("unused"));
			lis.Add(1, Res2Str("used"));
			// PT1 sensor switch at 275, paired with recent_data[75].
			SetupControllerListValue(sender, this.controller.recent_data[75], 275, false, lis);
		}
		private void PT2Sensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lis = new ListValueItems();
			lis.Add(0, Res2Str("unused"));
			lis.Add(1, Res2Str("used"));
			// PT2 sensor switch at 276, paired with recent_data[76].
			SetupControllerListValue(sender, this.controller.recent_data[76], 276, false, lis);
		}
		private void NTCSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lis = new ListValueItems();
			lis.Add(0, Res2Str("unused"));
			lis.Add(1, Res2Str("used"));
			// NTC sensor switch at 277, paired with recent_data[77].
			SetupControllerListValue(sender, this.controller.recent_data[77], 277, false, lis);
		}
		private void THCSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lis = new ListValueItems();
			lis.Add(0, Res2Str("unused"));
			lis.Add(1, Res2Str("used"));
			// THC sensor switch at 294, paired with recent_data[94].
			SetupControllerListValue(sender, this.controller.recent_data[94], 294, false, lis);
		}
		/// <summary>
		/// Sets the AI1 lower limit at address 287. The allowed upper bound is the current AI1
		/// maximum, so the minimum cannot be set above it. NORMAL users are stopped before anything
		/// opens.
		/// </summary>
		private void AI1Min_Click(object sender, RoutedEventArgs e)
		{
			if (this.OwnerAuthority == UserAuthority.NORMAL)
			{
				MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			double max;
			// The unit and range depend on the model's Sensor_AI1 text matching a localised label.
			// If it matches neither "illumination" nor "external_insolation", for example while
			// AI1 is unused, the click does nothing.
			if (this.model.Sensor_AI1 == Res2Str("illumination"))
			{
				max = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(this.model.Sensor_AI1_Max, "[^0-9]", ""));
				// The range text and the numeric bounds are built from the same max, so with max
				// 2000 the dialog shows "0~2000lux" and limits input to 0 through 2000. A
				// multiplier of 1 is passed.
				XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(this.controller, GetTitle(sender), GetCurValue(sender), "lux", 287, 1, string.Format("0~{0}lux", max), 0, max);
			}
			else if (this.model.Sensor_AI1 == Res2Str("external_insolation"))
			{
				max = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(this.model.Sensor_AI1_Max, "[^0-9]", ""));
				// Same address and lower bound as the illumination branch; only the unit text
				// changes to W/㎡.
				XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(this.controller, GetTitle(sender), GetCurValue(sender), "W/㎡", 287, 1, string.Format("0~{0}W/㎡", max), 0, max);
			}
		}

		/// <summary>
		/// Mirror of AI1Min_Click for the upper limit at address 289. The current minimum becomes
		/// the lower bound, and the fixed ceiling depends on the unit.
		/// </summary>
		private void AI1Max_Click(object sender, RoutedEventArgs e)
		{
			if (this.OwnerAuthority == UserAuthority.NORMAL)
			{
				MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			double min;
			if (this.model.Sensor_AI1 == Res2Str("illumination"))
			{
				// The minimum is read from its label the same digits-only way.
				min = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(this.model.Sensor_AI1_Min, "[^0-9]", ""));
				// In illumination mode the ceiling is 200000 lux, so with a minimum of 100 the
				// dialog shows "100~200000lux".
				XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(this.controller, GetTitle(sender), GetCurValue(sender), "lux", 289, 1, string.Format("{0}~200000lux", min), min, 200000);
			}
			else if (this.model.Sensor_AI1 == Res2Str("external_insolation"))
			{
				min = Convert.ToDouble(System.Text.RegularExpressions.Regex.Replace(this.model.Sensor_AI1_Min, "[^0-9]", ""));
				// In external insolation mode the ceiling is 20000 W/㎡, ten times lower than the
				// lux ceiling.
				XProtocolManager.Instance().ChangeControllerSetup_IntCDAB(this.controller, GetTitle(sender), GetCurValue(sender), "W/㎡", 289, 1, string.Format("{0}~20000W/㎡", min), min, 20000);
			}
		}

		/// <summary>
		/// Sets the SRQ lower limit at address 291, bounded above by the current SRQ maximum. This
		/// handler has no authority check of its own, unlike the AI1 handlers.
		/// </summary>
		private void SRQMin_Click(object sender, RoutedEventArgs e)
		{
			// Reads the maximum the same digits-only way but converts it to an integer, then casts
			// it to double for the bound. For example, "1500W/㎡" gives 1500 and a range of 0 to
			// 1500.
			int max = Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(this.model.Sensor_SRQ_Max, "[^0-9]", ""));

			// Range2Str receives the numeric range and the unit separately, instead of a
			// pre-joined string as in the AI1 handlers.
			SetupControllerValue(sender, "W/㎡", 291, 1, Range2Str(string.Format("0~{0}", max), "W/㎡"), 0d, (double)max);
		}

		private void SRQMax_Click(object sender, RoutedEventArgs e)
		{
			// Upper-limit counterpart at address 292. The current SRQ minimum becomes the lower
			// bound and 20000 the fixed ceiling.
			int min = Convert.ToInt32(System.Text.RegularExpressions.Regex.Replace(this.model.Sensor_SRQ_Min, "[^0-9]", ""));
			SetupControllerValue(sender, "W/㎡", 292, 1, Range2Str(string.Format("{0}~20000", min), "W/㎡"), (double)min, 20000d);
		}

		/// <summary>
		/// The AI1 calibration offset at address 284 is limited to -500 through 500 in either mode.
		/// Only the unit text follows the sensor type, and nothing is sent when AI1 matches neither
		/// label.
		/// </summary>
		private void ILLCal_Click(object sender, RoutedEventArgs e)
		{
			if (this.model.Sensor_AI1 == Res2Str("illumination"))
			{
				SetupControllerValue(sender, "lux", 284, 1, Range2Str("-500~500", "lux"), -500d, 500d);
			}
			else if (this.model.Sensor_AI1 == Res2Str("external_insolation"))
			{
				SetupControllerValue(sender, "W/㎡", 284, 1, Range2Str("-500~500", "W/㎡"), -500d, 500d);
			}
		}
		/// <summary>
		/// SRQ calibration at 285 uses the same ±500 window, always in W/㎡.
		/// </summary>
		private void SRQCal_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue(sender, "W/㎡", 285, 1, Range2Str("-500~500", "W/㎡"), -500d, 500d);
			
		}
		private void TempCal_Click(object sender, RoutedEventArgs e)
		{
			// Temperature calibration at 295 passes 10 as the multiplier together with a
			// one-decimal range of -20.0 to 20.0 ℃. The NTC, PT1 and PT2 calibrations at 283, 281
			// and 282 use the same pattern.
			SetupControllerValue(sender, "℃", 295, 10, Range2Str("-20.0~20.0", "℃"), -20d, 20d);
		}
		private void HumiCal_Click(object sender, RoutedEventArgs e)
		{
			// Humidity calibration at 296 also uses the ×10 multiplier and a ±20.0 window, in
			// percent.
			SetupControllerValue(sender, "%", 296, 10, Range2Str("-20.0~20.0", "%"), -20d, 20d);
		}

		private void NTCCal_Click(object sender, RoutedEventArgs e)
		{
			// NTC calibration offset at 283, limited to ±20.0 ℃ with the ×10 multiplier.
			SetupControllerValue(sender, "℃", 283, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
		}

		private void PT1Cal_Click(object sender, RoutedEventArgs e)
		{
			// PT1 calibration offset at 281, limited to ±20.0 ℃ with the ×10 multiplier.
			SetupControllerValue(sender, "℃", 281, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
		}

		private void PT2Cal_Click(object sender, RoutedEventArgs e)
		{
			// PT2 calibration offset at 282, limited to ±20.0 ℃ with the ×10 multiplier.
			SetupControllerValue(sender, "℃", 282, 10, Range2Str("-20.0~20.0", "℃"), -20, 20);
		}

		private void STHC250_USE_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lis = new ListValueItems();
			lis.Add(0, Res2Str("unused"));
			lis.Add(1, Res2Str("used"));
			// The use switch for STHC250 at 300, read from recent_data[100]. The model's
			// STHC250_USE flag gates the CO2 series in the real-time graph.
			SetupControllerListValue(sender, this.controller.recent_data[100], 300, false, lis);
		}

		private void Gamwoodetection_USE_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lis = new ListValueItems();
			lis.Add(0, Res2Str("unused"));
			lis.Add(1, Res2Str("used"));
			// The use switch for Gamwoodetection at 301, read from recent_data[101].
			SetupControllerListValue(sender, this.controller.recent_data[101], 301, false, lis);
		}
		private void Time_Detect_Gamwoo_Click(object sender, RoutedEventArgs e)
		{
			// Detection time at 302, 1 to 600 seconds with multiplier 1. The explicit ushort cast
			// only selects the matching overload; the value is unchanged.
			SetupControllerValue(sender, Res2Str("sec"), (ushort)302, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
		}

		private void Waiting_Time_Detect_Gamwoo_Click(object sender, RoutedEventArgs e)
		{
			// Waiting time at 303, 0 to 600 seconds. Zero is matched to the "unused" label, and
			// the last argument tells the helper whether the current raw value recent_data[103] is
			// already 0. The range text is built from the localised "range" word, a colon and
			// "0~600" followed by the seconds unit.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)303, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), this.controller.recent_data[103] == 0);
		}


		
		/// <summary>
		/// Addresses 297, 298 and 299 each hold one bit per output: 0x01 single window, 0x02 double
		/// window, 0x04 Ra_Fan, 0x08 Floating_Fan and 0x10 Heating_Hotwater. The handlers below
		/// pick the address for the setting and the bit for the output.
		/// </summary>
		private void Controlmode_Single_Window_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 298;
			ushort set = (ushort)(0x01);
			// The same bit is given as both mask arguments of SettingBitValue3, with the auto and
			// manual labels for the two states.
			this.SettingBitValue3(sender, address, set, set, Res2Str("auto"), Res2Str("manual"));
		}

		private void Manual_Single_Window_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 297;
			ushort set = (ushort)(0x01);
			// Manual on/off for the single window is bit 0x01 of address 297, labelled ON and OFF.
			this.SettingBitValue3(sender, address, set, set, "ON", "OFF");
		}

		private void Schedule_Single_Window_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 299;
			ushort set = (ushort)(0x01); 
			// Schedule versus continuous operation for the single window is bit 0x01 of address
			// 299. Only the single window, double window and Heating_Hotwater have a handler at
			// this address.
			this.SettingBitValue3(sender, address, set, set, Res2Str("schedule"), Res2Str("continuity"));

		}

		private void Single_Window_Starttime_Click(object sender, RoutedEventArgs e)
		{
			// Single-window start time at 304, 1 to 600 seconds.
			SetupControllerValue(sender, Res2Str("sec"), 304, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
		}

		private void Waiting_Time_Singwindow_Click(object sender, RoutedEventArgs e)
		{
			// Single-window waiting time at 305, 0 to 600 seconds. Zero is shown as unused, and
			// the helper is told whether recent_data[105] is 0.
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (ushort)305, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), this.controller.recent_data[105] == 0);
		}

		private void Single_Window_Tempset_Click(object sender, RoutedEventArgs e)
		{
			// Single-window set temperature at 306, -20.0 to 80.0 ℃ with the ×10 multiplier.
			SetupControllerValue(sender, "℃", 306, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}

		private void Single_WIndow_Tempdev_Click(object sender, RoutedEventArgs e)
		{
			// Single-window temperature deviation at 307, 0.1 to 9.9 ℃. Zero is excluded by the
			// lower bound.
			SetupControllerValue(sender, "℃", 307, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Controlmode_Double_Window_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 298;
			ushort set = (ushort)(0x02);
			// The double window uses bit 0x02 at the same mode addresses.
			this.SettingBitValue3(sender, address, set, set, Res2Str("auto"), Res2Str("manual"));
		}

		private void Manual_Double_Window_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 297;
			ushort set = (ushort)(0x02);
			// Manual on/off for the double window is bit 0x02 of address 297.
			this.SettingBitValue3(sender, address, set, set, "ON", "OFF");
		}

		private void Schedule_Double_Window_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 299;
			ushort set = (ushort)(0x02);
			// Schedule versus continuous operation for the double window is bit 0x02 of address
			// 299.
			this.SettingBitValue3(sender, address, set, set, Res2Str("schedule"), Res2Str("continuity"));
		}

		private void Double_Window_Tempset_Click(object sender, RoutedEventArgs e)
		{
			// The double window's set temperature at 327 and deviation at 328 come right after the
			// single window's schedule block, which ends at 326.
			SetupControllerValue(sender, "℃", 327, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}

		private void Double_WIndow_Tempdev_Click(object sender, RoutedEventArgs e)
		{
			// Double-window temperature deviation at 328, 0.1 to 9.9 ℃.
			SetupControllerValue(sender, "℃", 328, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Controlmode_Ra_Fan_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 298;
			// Ra_Fan is bit 0x04 of the mode addresses. It has no schedule handler at 299 and no
			// schedule dialog.
			ushort set = (ushort)(0x04);
			this.SettingBitValue3(sender, address, set, set, Res2Str("auto"), Res2Str("manual"));
		}

		private void Manual_Ra_Fan_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 297;
			ushort set = (ushort)(0x04);
			// Manual on/off for Ra_Fan is bit 0x04 of address 297.
			this.SettingBitValue3(sender, address, set, set, "ON", "OFF");
		}

		private void Ra_Fan_TempSet_Click(object sender, RoutedEventArgs e)
		{
			// Ra_Fan set temperature at 348, placed after the double window's schedule
			// temperatures, which end at 347.
			SetupControllerValue(sender, "℃", 348, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}

		private void Ra_Fan_Tempdev_Click(object sender, RoutedEventArgs e)
		{
			// Ra_Fan temperature deviation at 349, 0.1 to 9.9 ℃.
			SetupControllerValue(sender, "℃", 349, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Controlmode_Floating_Fan_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 298;
			// Floating_Fan is bit 0x08. Its detail settings are the deviation at 350 and the
			// schedule block starting at 351.
			ushort set = (ushort)(0x08);
			this.SettingBitValue3(sender, address, set, set, Res2Str("auto"), Res2Str("manual"));
		}

		private void Manual_Floating_Fan_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 297;
			ushort set = (ushort)(0x08);
			// Manual on/off for Floating_Fan is bit 0x08 of address 297.
			this.SettingBitValue3(sender, address, set, set, "ON", "OFF");
		}

		private void Floating_Fan_Tempdev_Click(object sender, RoutedEventArgs e)
		{
			// Floating_Fan deviation at 350, 0.1 to 9.9 ℃. No separate set-temperature handler
			// exists for it here.
			SetupControllerValue(sender, "℃", 350, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

		private void Controlmode_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 298;
			ushort set = (ushort)(0x10);
			// Heating_Hotwater is bit 0x10, the highest output bit used at 297 to 299.
			this.SettingBitValue3(sender, address, set, set, Res2Str("auto"), Res2Str("manual"));
		}

		private void Manual_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 297;
			ushort set = (ushort)(0x10);
			// Manual on/off for Heating_Hotwater is bit 0x10 of address 297.
			this.SettingBitValue3(sender, address, set, set, "ON", "OFF");
		}

		private void Schedule_Heating_Hotwater_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 299;
			ushort set = (ushort)(0x10);
			// Schedule versus continuous operation for Heating_Hotwater is bit 0x10 of address
			// 299.
			this.SettingBitValue3(sender, address, set, set, Res2Str("schedule"), Res2Str("continuity"));
		}

		private void Heating_Hotwater_TempSet_Click(object sender, RoutedEventArgs e)
		{
			// Heating_Hotwater set temperature at 370, after the Floating_Fan schedule
			// temperatures, which end at 369.
			SetupControllerValue(sender, "℃", 370, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}

		private void Heating_Hotwater_Tempdev_Click(object sender, RoutedEventArgs e)
		{
			// Heating_Hotwater deviation at 371, directly before its schedule block at 372.
			SetupControllerValue(sender, "℃", 371, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}
		/// <summary>
		/// Opens the single-window schedule dialog modally. The dialog shows WndSinglemodel and
		/// reports each button press through SetBtnArrayHandler, which routes it to
		/// btnSchedule_Single, so settings are sent while the dialog stays open.
		/// </summary>
		private void Single_WIndow_schedule_setting_Click(object sender, RoutedEventArgs e)
		{
			// The reference is non-null only during ShowDialog below, so this check lets a click
			// through whenever no dialog of this kind is being shown.
			if (WndSchedule_Single == null)
			{
				WndSchedule_Single = new SetupWndEVRIZO_Single(WndSinglemodel);
				// Owned by the manager's owner window rather than by this view, so the dialog is
				// placed over and tied to that window.
				WndSchedule_Single.Owner = XProtocolManager.Instance().Owner;
				WndSchedule_Single.SetBtnArrayHandler += new SetupWndEVRIZO_Single.SetBtnClickArrayDelegate(btnSchedule_Single);
				// ShowDialog blocks until the dialog closes; the handler subscribed above still
				// runs during that time because it is called from the dialog's own button events.
				WndSchedule_Single.ShowDialog();
				// Dropping the reference after closing makes the next click create a new dialog
				// with a fresh subscription instead of reusing the closed one.
				WndSchedule_Single = null;
			}
		}
		/// <summary>
		/// Routes a dialog button index to one setting handler: 1 to 6 toggle the step use bits, 7
		/// to 12 set step temperatures, 13 to 18 step start times and 19 to 24 step end times. Any
		/// other index matches no case and is ignored.
		/// </summary>
		private void btnSchedule_Single(object sender, int arrayindex)
		{

			switch (arrayindex)
			{
				case 1:
					this.btnSetupSchedule_Single_USE1_Click(sender, arrayindex);
					break;
				case 2:
					this.btnSetupSchedule_Single_USE2_Click(sender, arrayindex);
					break;
				case 3:
					this.btnSetupSchedule_Single_USE3_Click(sender, arrayindex);
					break;
				case 4:
					this.btnSetupSchedule_Single_USE4_Click(sender, arrayindex);
					break;
				case 5:
					this.btnSetupSchedule_Single_USE5_Click(sender, arrayindex);
					break;
				case 6:
					this.btnSetupSchedule_Single_USE6_Click(sender, arrayindex);
					break;
				// Indices 7 to 12 go to the step temperature handlers, which write to 321 through
				// 326.
				case 7:
					this.btnSetupSchedule_Single_1StepTemp_Click(sender, arrayindex);
					break;
				case 8:
					this.btnSetupSchedule_Single_2StepTemp_Click(sender, arrayindex);
					break;
				case 9:
					this.btnSetupSchedule_Single_3StepTemp_Click(sender, arrayindex);
					break;
				case 10:
					this.btnSetupSchedule_Single_4StepTemp_Click(sender, arrayindex);
					break;
				case 11:
					this.btnSetupSchedule_Single_5StepTemp_Click(sender, arrayindex);
					break;
				case 12:
					this.btnSetupSchedule_Single_6StepTemp_Click(sender, arrayindex);
					break;
				// Indices 13 to 18 go to the start-time handlers, which write to the odd addresses
				// 309 through 319.
				case 13:
					this.btnSetupSchedule_Single_1StepStrtTime_Click(sender, arrayindex);
					break;
				case 14:
					this.btnSetupSchedule_Single_2StepStrtTime_Click(sender, arrayindex);
					break;
				case 15:
					this.btnSetupSchedule_Single_3StepStrtTime_Click(sender, arrayindex);
					break;
				case 16:
					this.btnSetupSchedule_Single_4StepStrtTime_Click(sender, arrayindex);
					break;
				case 17:
					this.btnSetupSchedule_Single_5StepStrtTime_Click(sender, arrayindex);
					break;
				case 18:
					this.btnSetupSchedule_Single_6StepStrtTime_Click(sender, arrayindex);
					break;
				// Indices 19 to 24 go to the end-time handlers, which write to the even addresses
				// 310 through 320.
				case 19:
					this.btnSetupSchedule_Single_1StepEndTime_Click(sender, arrayindex);
					break;
				case 20:
					this.btnSetupSchedule_Single_2StepEndTime_Click(sender, arrayindex);
					break;
				case 21:
					this.btnSetupSchedule_Single_3StepEndTime_Click(sender, arrayindex);
					break;
				case 22:
					this.btnSetupSchedule_Single_4StepEndTime_Click(sender, arrayindex);
					break;
				case 23:
					this.btnSetupSchedule_Single_5StepEndTime_Click(sender, arrayindex);
					break;
				case 24:
					this.btnSetupSchedule_Single_6StepEndTime_Click(sender, arrayindex);
					break;
			}

		}

		/// <summary>
		/// Address 308 holds one use bit per single-window schedule step, so step n uses bit 1
		/// &lt;&lt; (n - 1): 0x01 for step 1 up to 0x20 for step 6. The sender passed on is the
		/// dialog's button, which is what SettingBitValue3 receives.
		/// </summary>
		private void btnSetupSchedule_Single_USE1_Click(object sender, int arrayindex)
		{
			ushort address = 308;
			ushort set = (ushort)(0x01);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 2 use flag is bit 0x02 of address 308.
		/// </summary>
		private void btnSetupSchedule_Single_USE2_Click(object sender, int arrayindex)
		{
			ushort address = 308;
			ushort set = (ushort)(0x02);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 3 use flag is bit 0x04 of address 308.
		/// </summary>
		private void btnSetupSchedule_Single_USE3_Click(object sender, int arrayindex)
		{
			ushort address = 308;
			ushort set = (ushort)(0x04);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 4 use flag is bit 0x08 of address 308.
		/// </summary>
		private void btnSetupSchedule_Single_USE4_Click(object sender, int arrayindex)
		{
			ushort address = 308;
			ushort set = (ushort)(0x08);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 5 use flag is bit 0x10 of address 308.
		/// </summary>
		private void btnSetupSchedule_Single_USE5_Click(object sender, int arrayindex)
		{
			ushort address = 308;
			ushort set = (ushort)(0x10);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 6 use flag is bit 0x20, the highest step bit at 308.
		/// </summary>
		private void btnSetupSchedule_Single_USE6_Click(object sender, int arrayindex)
		{
			ushort address = 308;
			ushort set = (ushort)(0x20);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Step temperatures sit after the twelve time addresses: step n of the single window is at
		/// 320 + n, so step 1 is 321. Each uses -20.0 to 80.0 ℃ with the ×10 multiplier.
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
		/// Start and end times alternate after the use address. Step n starts at 308 + 2n - 1 and
		/// ends at 308 + 2n, so step 1 starts at 309 and step 3 at 313. With offset fixed at 0, the
		/// offset term adds nothing, and 309 + 0 × 10 stays 309.
		/// </summary>
		private void btnSetupSchedule_Single_1StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(309 + offset * 10);
			// The title joins the localised schedule start label with the step label. The current
			// hour and minute come from the model, and the start time goes through the ...24
			// helper.
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")), model.Single_Start1Stephour, model.Single_Start1Stepmin, address);
		}
		/// <summary>
		/// Step 2 start time at 311, using the model's step 2 start hour and minute.
		/// </summary>
		private void btnSetupSchedule_Single_2StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(311 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")), model.Single_Start2Stephour, model.Single_Start2Stepmin, address);
		}
		/// <summary>
		/// Step 3 start time at 313.
		/// </summary>
		private void btnSetupSchedule_Single_3StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(313 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")), model.Single_Start3Stephour, model.Single_Start3Stepmin, address);
		}
		/// <summary>
		/// Step 4 start time at 315.
		/// </summary>
		private void btnSetupSchedule_Single_4StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(315 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")), model.Single_Start4Stephour, model.Single_Start4Stepmin, address);
		}
		/// <summary>
		/// Step 5 start time at 317.
		/// </summary>
		private void btnSetupSchedule_Single_5StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(317 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")), model.Single_Start5Stephour, model.Single_Start5Stepmin, address);
		}
		/// <summary>
		/// Step 6 start time at 319, the last odd address in the single-window time block.
		/// </summary>
		private void btnSetupSchedule_Single_6StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(319 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")), model.Single_Start6Stephour, model.Single_Start6Stepmin, address);
		}
		/// <summary>
		/// End times use the ...25 helper instead of ...24. Step 1 ends at 310, one address after
		/// its start time at 309.
		/// </summary>
		private void btnSetupSchedule_Single_1StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(310 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")), model.Single_End1Stephour, model.Single_End1Stepmin, address);
		}
		/// <summary>
		/// Step 2 end time at 312, paired with its start at 311.
		/// </summary>
		private void btnSetupSchedule_Single_2StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(312 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")), model.Single_End2Stephour, model.Single_End2Stepmin, address);
		}
		/// <summary>
		/// Step 3 end time at 314.
		/// </summary>
		private void btnSetupSchedule_Single_3StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(314 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")), model.Single_End3Stephour, model.Single_End3Stepmin, address);
		}
		/// <summary>
		/// Step 4 end time at 316.
		/// </summary>
		private void btnSetupSchedule_Single_4StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(316 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")), model.Single_End4Stephour, model.Single_End4Stepmin, address);
		}
		/// <summary>
		/// Step 5 end time at 318.
		/// </summary>
		private void btnSetupSchedule_Single_5StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(318 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")), model.Single_End5Stephour, model.Single_End5Stepmin, address);
		}
		/// <summary>
		/// Step 6 end time at 320, directly before the step temperatures at 321.
		/// </summary>
		private void btnSetupSchedule_Single_6StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(320 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")), model.Single_End6Stephour, model.Single_End6Stepmin, address);
		}

		/// <summary>
		/// Builds a setting dialog from a button: the current value is the text of the StackPanel's
		/// last TextBlock, and the title is always the localised "temp_setting" label, not the
		/// button's own title. A sender that is not a Button, content that is not a StackPanel, or
		/// a last child that is not a TextBlock ends the call silently.
		/// </summary>
		private void SetupController(object sender, string itemUnit, ushort address, double multiply, string comment, double lowerRange, double upperRange)
		{
			Button btn = sender as Button;
			if (btn == null) return;
			StackPanel sp = btn.Content as StackPanel;
			if (sp == null) return;
			string title = Res2Str("temp_setting");
			// An empty StackPanel would make this index -1 and throw, since only the sender and
			// content are checked first.
			TextBlock tb = sp.Children[sp.Children.Count - 1] as TextBlock;
			if (title == null || tb == null) return;
			// Hands the collected title and current text to the overload of SetupControllerValue
			// that takes them directly, along with the unit, address, multiplier, range text and
			// bounds.
			SetupControllerValue(title, tb.Text.ToString(), itemUnit, address, multiply, comment, lowerRange, upperRange);
		}


		/// <summary>
		/// Same modal pattern as the single-window dialog, for the double window. It shares the
		/// same WndSinglemodel, whose Double fields UpdateUI refreshes.
		/// </summary>
		private void Double_WIndow_schedule_setting_Click(object sender, RoutedEventArgs e)
		{
			if (WndSchedule_Double == null)
			{
				// A new dialog is built on each opening; the shared data object is the only state
				// carried between openings.
				WndSchedule_Double = new SetupWndEVRIZO_Double(WndSinglemodel);
				WndSchedule_Double.Owner = XProtocolManager.Instance().Owner;
				WndSchedule_Double.SetBtnArrayHandler += new SetupWndEVRIZO_Double.SetBtnClickArrayDelegate(btnSchedule_Double);
				WndSchedule_Double.ShowDialog();
				WndSchedule_Double = null;
			}
		}
		/// <summary>
		/// The same index layout as btnSchedule_Single: 1 to 6 use bits, 7 to 12 temperatures, 13
		/// to 18 start times, 19 to 24 end times, and any other index ignored.
		/// </summary>
		private void btnSchedule_Double(object sender, int arrayindex)
		{

			switch (arrayindex)
			{
				case 1:
					this.btnSetupSchedule_Double_USE1_Click(sender, arrayindex);
					break;
				case 2:
					this.btnSetupSchedule_Double_USE2_Click(sender, arrayindex);
					break;
				case 3:
					this.btnSetupSchedule_Double_USE3_Click(sender, arrayindex);
					break;
				case 4:
					this.btnSetupSchedule_Double_USE4_Click(sender, arrayindex);
					break;
				case 5:
					this.btnSetupSchedule_Double_USE5_Click(sender, arrayindex);
					break;
				case 6:
					this.btnSetupSchedule_Double_USE6_Click(sender, arrayindex);
					break;
				case 7:
					this.btnSetupSchedule_Double_1StepTemp_Click(sender, arrayindex);
					break;
				case 8:
					this.btnSetupSchedule_Double_2StepTemp_Click(sender, arrayindex);
					break;
				case 9:
					this.btnSetupSchedule_Double_3StepTemp_Click(sender, arrayindex);
					break;
				case 10:
					this.btnSetupSchedule_Double_4StepTemp_Click(sender, arrayindex);
					break;
				case 11:
					this.btnSetupSchedule_Double_5StepTemp_Click(sender, arrayindex);
					break;
				case 12:
					this.btnSetupSchedule_Double_6StepTemp_Click(sender, arrayindex);
					break;
				case 13:
					this.btnSetupSchedule_Double_1StepStrtTime_Click(sender, arrayindex);
					break;
				case 14:
					this.btnSetupSchedule_Double_2StepStrtTime_Click(sender, arrayindex);
					break;
				case 15:
					this.btnSetupSchedule_Double_3StepStrtTime_Click(sender, arrayindex);
					break;
				case 16:
					this.btnSetupSchedule_Double_4StepStrtTime_Click(sender, arrayindex);
					break;
				case 17:
					this.btnSetupSchedule_Double_5StepStrtTime_Click(sender, arrayindex);
					break;
				case 18:
					this.btnSetupSchedule_Double_6StepStrtTime_Click(sender, arrayindex);
					break;
				case 19:
					this.btnSetupSchedule_Double_1StepEndTime_Click(sender, arrayindex);
					break;
				case 20:
					this.btnSetupSchedule_Double_2StepEndTime_Click(sender, arrayindex);
					break;
				case 21:
					this.btnSetupSchedule_Double_3StepEndTime_Click(sender, arrayindex);
					break;
				case 22:
					this.btnSetupSchedule_Double_4StepEndTime_Click(sender, arrayindex);
					break;
				case 23:
					this.btnSetupSchedule_Double_5StepEndTime_Click(sender, arrayindex);
					break;
				case 24:
					this.btnSetupSchedule_Double_6StepEndTime_Click(sender, arrayindex);
					break;
			}

		}

		/// <summary>
		/// The double window's schedule block starts at 329, so its step use bits live there. Every
		/// address in this block is 21 higher than the matching single-window address.
		/// </summary>
		private void btnSetupSchedule_Double_USE1_Click(object sender, int arrayindex)
		{
			ushort address = 329;
			ushort set = (ushort)(0x01);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 2 use flag is bit 0x02 of address 329.
		/// </summary>
		private void btnSetupSchedule_Double_USE2_Click(object sender, int arrayindex)
		{
			ushort address = 329;
			ushort set = (ushort)(0x02);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 3 use flag is bit 0x04 of address 329.
		/// </summary>
		private void btnSetupSchedule_Double_USE3_Click(object sender, int arrayindex)
		{
			ushort address = 329;
			ushort set = (ushort)(0x04);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 4 use flag is bit 0x08 of address 329.
		/// </summary>
		private void btnSetupSchedule_Double_USE4_Click(object sender, int arrayindex)
		{
			ushort address = 329;
			ushort set = (ushort)(0x08);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 5 use flag is bit 0x10 of address 329.
		/// </summary>
		private void btnSetupSchedule_Double_USE5_Click(object sender, int arrayindex)
		{
			ushort address = 329;
			ushort set = (ushort)(0x10);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 6 use flag is bit 0x20 of address 329.
		/// </summary>
		private void btnSetupSchedule_Double_USE6_Click(object sender, int arrayindex)
		{
			ushort address = 329;
			ushort set = (ushort)(0x20);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Double-window step n temperature is at 341 + n, so 342 for step 1 through 347 for step
		/// 6.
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
		/// Step n starts at 329 + 2n - 1, so step 1 starts at 330 and step 6 at 340. The zero
		/// offset leaves each base address unchanged.
		/// </summary>
		private void btnSetupSchedule_Double_1StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(330 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")), model.Double_Start1Stephour, model.Double_Start1Stepmin, address);
		}
		/// <summary>
		/// Step 2 start time at 332.
		/// </summary>
		private void btnSetupSchedule_Double_2StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(332 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")), model.Double_Start2Stephour, model.Double_Start2Stepmin, address);
		}
		/// <summary>
		/// Step 3 start time at 334.
		/// </summary>
		private void btnSetupSchedule_Double_3StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(334 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")), model.Double_Start3Stephour, model.Double_Start3Stepmin, address);
		}
		/// <summary>
		/// Step 4 start time at 336.
		/// </summary>
		private void btnSetupSchedule_Double_4StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(336 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")), model.Double_Start4Stephour, model.Double_Start4Stepmin, address);
		}
		/// <summary>
		/// Step 5 start time at 338.
		/// </summary>
		private void btnSetupSchedule_Double_5StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(338 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")), model.Double_Start5Stephour, model.Double_Start5Stepmin, address);
		}
		/// <summary>
		/// Step 6 start time at 340.
		/// </summary>
		private void btnSetupSchedule_Double_6StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(340 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")), model.Double_Start6Stephour, model.Double_Start6Stepmin, address);
		}
		/// <summary>
		/// Step n ends at 329 + 2n, one address after its start, so step 1 ends at 331.
		/// </summary>
		private void btnSetupSchedule_Double_1StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(331 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")), model.Double_End1Stephour, model.Double_End1Stepmin, address);
		}
		/// <summary>
		/// Step 2 end time at 333.
		/// </summary>
		private void btnSetupSchedule_Double_2StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(333 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")), model.Double_End2Stephour, model.Double_End2Stepmin, address);
		}
		/// <summary>
		/// Step 3 end time at 335.
		/// </summary>
		private void btnSetupSchedule_Double_3StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(335 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")), model.Double_End3Stephour, model.Double_End3Stepmin, address);
		}
		/// <summary>
		/// Step 4 end time at 337.
		/// </summary>
		private void btnSetupSchedule_Double_4StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(337 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")), model.Double_End4Stephour, model.Double_End4Stepmin, address);
		}
		/// <summary>
		/// Step 5 end time at 339.
		/// </summary>
		private void btnSetupSchedule_Double_5StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(339 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")), model.Double_End5Stephour, model.Double_End5Stepmin, address);
		}
		/// <summary>
		/// Step 6 end time at 341, directly before the double window's step temperatures.
		/// </summary>
		private void btnSetupSchedule_Double_6StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(341 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")), model.Double_End6Stephour, model.Double_End6Stepmin, address);
		}

		/// <summary>
		/// Opens the Floating_Fan schedule dialog with the same create, show modally and clear
		/// sequence as the other schedule dialogs.
		/// </summary>
		private void Floating_Fan_schedule_setting_Click(object sender, RoutedEventArgs e)
		{
			if (WndSchedule_Floating_Fan == null)
			{
				// The dialog receives the shared data object, in which UpdateUI fills only the
				// Floating_Fan use flags and times, not step temperatures.
				WndSchedule_Floating_Fan = new SetupWndEVRIZO_Floating_Fan(WndSinglemodel);
				WndSchedule_Floating_Fan.Owner = XProtocolManager.Instance().Owner;
				WndSchedule_Floating_Fan.SetBtnArrayHandler += new SetupWndEVRIZO_Floating_Fan.SetBtnClickArrayDelegate(btnSchedule_Floating_Fan);
				WndSchedule_Floating_Fan.ShowDialog();
				WndSchedule_Floating_Fan = null;
			}
		}
		/// <summary>
		/// The same 1 to 24 index layout as the other schedule dispatchers, so indices 7 to 12
		/// reach the Floating_Fan temperature handlers.
		/// </summary>
		private void btnSchedule_Floating_Fan(object sender, int arrayindex)
		{

			switch (arrayindex)
			{
				case 1:
					this.btnSetupSchedule_Floating_Fan_USE1_Click(sender, arrayindex);
					break;
				case 2:
					this.btnSetupSchedule_Floating_Fan_USE2_Click(sender, arrayindex);
					break;
				case 3:
					this.btnSetupSchedule_Floating_Fan_USE3_Click(sender, arrayindex);
					break;
				case 4:
					this.btnSetupSchedule_Floating_Fan_USE4_Click(sender, arrayindex);
					break;
				case 5:
					this.btnSetupSchedule_Floating_Fan_USE5_Click(sender, arrayindex);
					break;
				case 6:
					this.btnSetupSchedule_Floating_Fan_USE6_Click(sender, arrayindex);
					break;
				case 7:
					this.btnSetupSchedule_Floating_Fan_1StepTemp_Click(sender, arrayindex);
					break;
				case 8:
					this.btnSetupSchedule_Floating_Fan_2StepTemp_Click(sender, arrayindex);
					break;
				case 9:
					this.btnSetupSchedule_Floating_Fan_3StepTemp_Click(sender, arrayindex);
					break;
				case 10:
					this.btnSetupSchedule_Floating_Fan_4StepTemp_Click(sender, arrayindex);
					break;
				case 11:
					this.btnSetupSchedule_Floating_Fan_5StepTemp_Click(sender, arrayindex);
					break;
				case 12:
					this.btnSetupSchedule_Floating_Fan_6StepTemp_Click(sender, arrayindex);
					break;
				case 13:
					this.btnSetupSchedule_Floating_Fan_1StepStrtTime_Click(sender, arrayindex);
					break;
				case 14:
					this.btnSetupSchedule_Floating_Fan_2StepStrtTime_Click(sender, arrayindex);
					break;
				case 15:
					this.btnSetupSchedule_Floating_Fan_3StepStrtTime_Click(sender, arrayindex);
					break;
				case 16:
					this.btnSetupSchedule_Floating_Fan_4StepStrtTime_Click(sender, arrayindex);
					break;
				case 17:
					this.btnSetupSchedule_Floating_Fan_5StepStrtTime_Click(sender, arrayindex);
					break;
				case 18:
					this.btnSetupSchedule_Floating_Fan_6StepStrtTime_Click(sender, arrayindex);
					break;
				case 19:
					this.btnSetupSchedule_Floating_Fan_1StepEndTime_Click(sender, arrayindex);
					break;
				case 20:
					this.btnSetupSchedule_Floating_Fan_2StepEndTime_Click(sender, arrayindex);
					break;
				case 21:
					this.btnSetupSchedule_Floating_Fan_3StepEndTime_Click(sender, arrayindex);
					break;
				case 22:
					this.btnSetupSchedule_Floating_Fan_4StepEndTime_Click(sender, arrayindex);
					break;
				case 23:
					this.btnSetupSchedule_Floating_Fan_5StepEndTime_Click(sender, arrayindex);
					break;
				case 24:
					this.btnSetupSchedule_Floating_Fan_6StepEndTime_Click(sender, arrayindex);
					break;
			}

		}

		/// <summary>
		/// The Floating_Fan schedule block starts at 351. Every address in it is 43 higher than the
		/// matching single-window address.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_USE1_Click(object sender, int arrayindex)
		{
			ushort address = 351;
			ushort set = (ushort)(0x01);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 2 use flag is bit 0x02 of address 351.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_USE2_Click(object sender, int arrayindex)
		{
			ushort address = 351;
			ushort set = (ushort)(0x02);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 3 use flag is bit 0x04 of address 351.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_USE3_Click(object sender, int arrayindex)
		{
			ushort address = 351;
			ushort set = (ushort)(0x04);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 4 use flag is bit 0x08 of address 351.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_USE4_Click(object sender, int arrayindex)
		{
			ushort address = 351;
			ushort set = (ushort)(0x08);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 5 use flag is bit 0x10 of address 351.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_USE5_Click(object sender, int arrayindex)
		{
			ushort address = 351;
			ushort set = (ushort)(0x10);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 6 use flag is bit 0x20 of address 351.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_USE6_Click(object sender, int arrayindex)
		{
			ushort address = 351;
			ushort set = (ushort)(0x20);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Floating_Fan step n temperature is at 363 + n, from 364 to 369, each -20.0 to 80.0 ℃
		/// with the ×10 multiplier.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_1StepTemp_Click(object sender, int arrayindex)
		{
			SetupControllerValue(sender, "℃", 364, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}
		private void btnSetupSchedule_Floating_Fan_2StepTemp_Click(object sender, int arrayindex)
		{
			SetupControllerValue(sender, "℃", 365, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}
		private void btnSetupSchedule_Floating_Fan_3StepTemp_Click(object sender, int arrayindex)
		{
			SetupControllerValue(sender, "℃", 366, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}
		private void btnSetupSchedule_Floating_Fan_4StepTemp_Click(object sender, int arrayindex)
		{
			SetupControllerValue(sender, "℃", 367, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}
		private void btnSetupSchedule_Floating_Fan_5StepTemp_Click(object sender, int arrayindex)
		{
			SetupControllerValue(sender, "℃", 368, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}
		private void btnSetupSchedule_Floating_Fan_6StepTemp_Click(object sender, int arrayindex)
		{
			SetupControllerValue(sender, "℃", 369, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
		}
		/// <summary>
		/// Step n starts at 351 + 2n - 1, so step 1 starts at 352.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_1StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(352 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")), model.Floating_Fan_Start1Stephour, model.Floating_Fan_Start1Stepmin, address);
		}
		/// <summary>
		/// Step 2 start time at 354.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_2StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(354 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")), model.Floating_Fan_Start2Stephour, model.Floating_Fan_Start2Stepmin, address);
		}
		/// <summary>
		/// Step 3 start time at 356.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_3StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(356 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")), model.Floating_Fan_Start3Stephour, model.Floating_Fan_Start3Stepmin, address);
		}
		/// <summary>
		/// Step 4 start time at 358.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_4StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(358 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")), model.Floating_Fan_Start4Stephour, model.Floating_Fan_Start4Stepmin, address);
		}
		/// <summary>
		/// Step 5 start time at 360.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_5StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(360 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")), model.Floating_Fan_Start5Stephour, model.Floating_Fan_Start5Stepmin, address);
		}
		/// <summary>
		/// Step 6 start time at 362.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_6StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(362 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")), model.Floating_Fan_Start6Stephour, model.Floating_Fan_Start6Stepmin, address);
		}
		/// <summary>
		/// Step n ends at 351 + 2n, so step 1 ends at 353.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_1StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(353 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")), model.Floating_Fan_End1Stephour, model.Floating_Fan_End1Stepmin, address);
		}
		/// <summary>
		/// Step 2 end time at 355.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_2StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(355 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")), model.Floating_Fan_End2Stephour, model.Floating_Fan_End2Stepmin, address);
		}
		/// <summary>
		/// Step 3 end time at 357.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_3StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(357 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")), model.Floating_Fan_End3Stephour, model.Floating_Fan_End3Stepmin, address);
		}
		/// <summary>
		/// Step 4 end time at 359.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_4StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(359 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")), model.Floating_Fan_End4Stephour, model.Floating_Fan_End4Stepmin, address);
		}
		/// <summary>
		/// Step 5 end time at 361.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_5StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(361 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")), model.Floating_Fan_End5Stephour, model.Floating_Fan_End5Stepmin, address);
		}
		/// <summary>
		/// Step 6 end time at 363.
		/// </summary>
		private void btnSetupSchedule_Floating_Fan_6StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(363 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")), model.Floating_Fan_End6Stephour, model.Floating_Fan_End6Stepmin, address);
		}
		/// <summary>
		/// Opens the Heating_Hotwater schedule dialog, the last of the four that share
		/// WndSinglemodel.
		/// </summary>
		private void Heating_Hotwater_schedule_setting_Click(object sender, RoutedEventArgs e)
		{
			if (WndSchedule_Heating_Hotwater == null)
			{
				// A fresh dialog is built on each opening and subscribed below before it is shown.
				WndSchedule_Heating_Hotwater = new SetupWndEVRIZO_Heating_Hotwater(WndSinglemodel);
				WndSchedule_Heating_Hotwater.Owner = XProtocolManager.Instance().Owner;
				WndSchedule_Heating_Hotwater.SetBtnArrayHandler += new SetupWndEVRIZO_Heating_Hotwater.SetBtnClickArrayDelegate(btnSchedule_Heating_Hotwater);
				WndSchedule_Heating_Hotwater.ShowDialog();
				WndSchedule_Heating_Hotwater = null;
			}
		}
		/// <summary>
		/// Same index mapping as the other three schedule dispatchers; only the target handlers
		/// differ.
		/// </summary>
		private void btnSchedule_Heating_Hotwater(object sender, int arrayindex)
		{

			switch (arrayindex)
			{
				case 1:
					this.btnSetupSchedule_Heating_Hotwater_USE1_Click(sender, arrayindex);
					break;
				case 2:
					this.btnSetupSchedule_Heating_Hotwater_USE2_Click(sender, arrayindex);
					break;
				case 3:
					this.btnSetupSchedule_Heating_Hotwater_USE3_Click(sender, arrayindex);
					break;
				case 4:
					this.btnSetupSchedule_Heating_Hotwater_USE4_Click(sender, arrayindex);
					break;
				case 5:
					this.btnSetupSchedule_Heating_Hotwater_USE5_Click(sender, arrayindex);
					break;
				case 6:
					this.btnSetupSchedule_Heating_Hotwater_USE6_Click(sender, arrayindex);
					break;
				case 7:
					this.btnSetupSchedule_Heating_Hotwater_1StepTemp_Click(sender, arrayindex);
					break;
				case 8:
					this.btnSetupSchedule_Heating_Hotwater_2StepTemp_Click(sender, arrayindex);
					break;
				case 9:
					this.btnSetupSchedule_Heating_Hotwater_3StepTemp_Click(sender, arrayindex);
					break;
				case 10:
					this.btnSetupSchedule_Heating_Hotwater_4StepTemp_Click(sender, arrayindex);
					break;
				case 11:
					this.btnSetupSchedule_Heating_Hotwater_5StepTemp_Click(sender, arrayindex);
					break;
				case 12:
					this.btnSetupSchedule_Heating_Hotwater_6StepTemp_Click(sender, arrayindex);
					break;
				case 13:
					this.btnSetupSchedule_Heating_Hotwater_1StepStrtTime_Click(sender, arrayindex);
					break;
				case 14:
					this.btnSetupSchedule_Heating_Hotwater_2StepStrtTime_Click(sender, arrayindex);
					break;
				case 15:
					this.btnSetupSchedule_Heating_Hotwater_3StepStrtTime_Click(sender, arrayindex);
					break;
				case 16:
					this.btnSetupSchedule_Heating_Hotwater_4StepStrtTime_Click(sender, arrayindex);
					break;
				case 17:
					this.btnSetupSchedule_Heating_Hotwater_5StepStrtTime_Click(sender, arrayindex);
					break;
				case 18:
					this.btnSetupSchedule_Heating_Hotwater_6StepStrtTime_Click(sender, arrayindex);
					break;
				case 19:
					this.btnSetupSchedule_Heating_Hotwater_1StepEndTime_Click(sender, arrayindex);
					break;
				case 20:
					this.btnSetupSchedule_Heating_Hotwater_2StepEndTime_Click(sender, arrayindex);
					break;
				case 21:
					this.btnSetupSchedule_Heating_Hotwater_3StepEndTime_Click(sender, arrayindex);
					break;
				case 22:
					this.btnSetupSchedule_Heating_Hotwater_4StepEndTime_Click(sender, arrayindex);
					break;
				case 23:
					this.btnSetupSchedule_Heating_Hotwater_5StepEndTime_Click(sender, arrayindex);
					break;
				case 24:
					this.btnSetupSchedule_Heating_Hotwater_6StepEndTime_Click(sender, arrayindex);
					break;
			}

		}

		/// <summary>
		/// The Heating_Hotwater schedule block starts at 372. Every address in it is 64 higher than
		/// the matching single-window address.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_USE1_Click(object sender, int arrayindex)
		{
			ushort address = 372;
			ushort set = (ushort)(0x01);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 2 use flag is bit 0x02 of address 372.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_USE2_Click(object sender, int arrayindex)
		{
			ushort address = 372;
			ushort set = (ushort)(0x02);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 3 use flag is bit 0x04 of address 372.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_USE3_Click(object sender, int arrayindex)
		{
			ushort address = 372;
			ushort set = (ushort)(0x04);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 4 use flag is bit 0x08 of address 372.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_USE4_Click(object sender, int arrayindex)
		{
			ushort address = 372;
			ushort set = (ushort)(0x08);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 5 use flag is bit 0x10 of address 372.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_USE5_Click(object sender, int arrayindex)
		{
			ushort address = 372;
			ushort set = (ushort)(0x10);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}
		/// <summary>
		/// Step 6 use flag is bit 0x20 of address 372.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_USE6_Click(object sender, int arrayindex)
		{
			ushort address = 372;
			ushort set = (ushort)(0x20);
			this.SettingBitValue3(sender, address, set, set, Res2Str("used"), Res2Str("unused"));
		}

		/// <summary>
		/// Heating_Hotwater step n temperature is at 384 + n, from 385 to 390, the highest
		/// addresses written in this file.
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
		/// Step n starts at 372 + 2n - 1, so step 1 starts at 373.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_1StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(373 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step1_2")), model.Heating_Hotwater_Start1Stephour, model.Heating_Hotwater_Start1Stepmin, address);
		}
		/// <summary>
		/// Step 2 start time at 375.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_2StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(375 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step2_2")), model.Heating_Hotwater_Start2Stephour, model.Heating_Hotwater_Start2Stepmin, address);
		}
		/// <summary>
		/// Step 3 start time at 377.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_3StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(377 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step3_2")), model.Heating_Hotwater_Start3Stephour, model.Heating_Hotwater_Start3Stepmin, address);
		}
		/// <summary>
		/// Step 4 start time at 379.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_4StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(379 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step4_2")), model.Heating_Hotwater_Start4Stephour, model.Heating_Hotwater_Start4Stepmin, address);
		}
		/// <summary>
		/// Step 5 start time at 381.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_5StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(381 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step5_2")), model.Heating_Hotwater_Start5Stephour, model.Heating_Hotwater_Start5Stepmin, address);
		}
		/// <summary>
		/// Step 6 start time at 383.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_6StepStrtTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(383 + offset * 10);
			SetupControllerTwoBytesTimeValue24(String.Format("{0}", Res2Str("schedule_start_time") + Res2Str("step6_2")), model.Heating_Hotwater_Start6Stephour, model.Heating_Hotwater_Start6Stepmin, address);
		}
		/// <summary>
		/// Step n ends at 372 + 2n, so step 1 ends at 374.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_1StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(374 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step1_2")), model.Heating_Hotwater_End1Stephour, model.Heating_Hotwater_End1Stepmin, address);
		}
		/// <summary>
		/// Step 2 end time at 376.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_2StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(376 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step2_2")), model.Heating_Hotwater_End2Stephour, model.Heating_Hotwater_End2Stepmin, address);
		}
		/// <summary>
		/// Step 3 end time at 378.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_3StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(378 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step3_2")), model.Heating_Hotwater_End3Stephour, model.Heating_Hotwater_End3Stepmin, address);
		}
		/// <summary>
		/// Step 4 end time at 380.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_4StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(380 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step4_2")), model.Heating_Hotwater_End4Stephour, model.Heating_Hotwater_End4Stepmin, address);
		}
		/// <summary>
		/// Step 5 end time at 382.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_5StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(382 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step5_2")), model.Heating_Hotwater_End5Stephour, model.Heating_Hotwater_End5Stepmin, address);
		}
		/// <summary>
		/// Step 6 end time at 384.
		/// </summary>
		private void btnSetupSchedule_Heating_Hotwater_6StepEndTime_Click(object sender, int arrayindex)
		{
			ushort offset = 0;
			ushort address = (ushort)(384 + offset * 10);
			SetupControllerTwoBytesTimeValue25(String.Format("{0}", Res2Str("schedule_finish_time") + Res2Str("step6_2")), model.Heating_Hotwater_End6Stephour, model.Heating_Hotwater_End6Stepmin, address);
		}


		/// <summary>
		/// Address 249 holds one digital-input bit per function, and each handler here picks a bit
		/// while passing the labels N.C and N.O to SettingBitValue3. Bits 0x01 to 0x10 follow a
		/// different output order than the mode addresses: 0x04 is Heating_Hotwater and 0x08 is
		/// Ra_Fan.
		/// </summary>
		private void DISingle_Window_Reset_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 249;
			ushort set = (ushort)(0x01);
			this.SettingBitValue3(sender, address, set, set, "N.C", "N.O");
			
		}

		/// <summary>
		/// Double window digital input is bit 0x02 of address 249.
		/// </summary>
		private void DIDouble_Window_Reset_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 249;
			ushort set = (ushort)(0x02);
			this.SettingBitValue3(sender, address, set, set, "N.C", "N.O");
		}

		/// <summary>
		/// Heating_Hotwater digital input is bit 0x04 of address 249.
		/// </summary>
		private void DIHeating_Hotwater_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 249;
			ushort set = (ushort)(0x04);
			this.SettingBitValue3(sender, address, set, set, "N.C", "N.O");
		}

		/// <summary>
		/// Ra_Fan digital input is bit 0x08 of address 249.
		/// </summary>
		private void DIRa_Fan_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 249;
			ushort set = (ushort)(0x08);
			this.SettingBitValue3(sender, address, set, set, "N.C", "N.O");
		}

		/// <summary>
		/// Floating_Fan digital input is bit 0x10 of address 249.
		/// </summary>
		private void DIFloating_Fan_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 249;
			ushort set = (ushort)(0x10);
			this.SettingBitValue3(sender, address, set, set, "N.C", "N.O");
		}

		/// <summary>
		/// Gamwoo_Detection takes bit 0x20 of address 249, a sixth bit beyond the five outputs.
		/// </summary>
		private void DIGamwoo_Detection_Click(object sender, RoutedEventArgs e)
		{
			ushort address = 249;
			ushort set = (ushort)(0x20);
			this.SettingBitValue3(sender, address, set, set, "N.C", "N.O");
		}

		/// <summary>
		/// The digital-input times at 250 to 255 follow the same bit order as address 249, one
		/// address per input. Each allows 0 to 600 seconds, with 0 shown as unused, and passes
		/// whether the matching recent_data entry, here [50], is currently 0.
		/// </summary>
		private void DITimeSingle_Window_Reset_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), this.controller.recent_data[50]==0);
		}

		/// <summary>
		/// Double window input time at 251, checked against recent_data[51].
		/// </summary>
		private void DITimeDouble_Window_Reset_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), this.controller.recent_data[51] == 0);
		}

		/// <summary>
		/// Heating_Hotwater input time at 252, checked against recent_data[52].
		/// </summary>
		private void DITimeHeating_Hotwater_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), this.controller.recent_data[52] == 0);
		}

		/// <summary>
		/// Ra_Fan input time at 253, checked against recent_data[53].
		/// </summary>
		private void DITimeRa_Fan_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), this.controller.recent_data[53] == 0);
		}

		/// <summary>
		/// Floating_Fan input time at 254, checked against recent_data[54].
		/// </summary>
		private void DITimeFloating_Fan_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), this.controller.recent_data[54] == 0);
		}

		private void DITimeGamwoo_Detection_Click(object sender, RoutedEventArgs e)
		{
			// The UInt16 cast is the same type as ushort, so address 255 reaches the same overload
			// as the other handlers. It pairs with recent_data[55].
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), (UInt16)255, 1, string.Format("{0} :0~600" + Res2Str("sec"), Res2Str("range")), 0, 600, true, 0, Res2Str("unused"), this.controller.recent_data[55] == 0);
		}
	}
}
