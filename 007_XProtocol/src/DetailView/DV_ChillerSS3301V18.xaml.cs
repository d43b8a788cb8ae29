/*
 * Shows the live state of one chiller controller in a WPF detail view and lets the user change its
 * setpoints. The view decodes each status frame passed to UpdateUI into text fields, status LEDs,
 * warning LEDs, animation states and a new point on a temperature chart. Chart points are added on
 * the plotter's dispatcher thread and kept in a collection trimmed to a time window. Button
 * handlers send new setpoints through base-class helpers. InitializeUI resets every indicator to
 * blank or off.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Facilities;
using Util;
using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_ChillerSS3301V18.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_ChillerSS3301V18 : BaseDetailView
	{
		/// <summary>
		/// Time-stamped current-temperature samples, oldest first; the chart line built in Init
		/// reads its points from this collection.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1;

		/// <summary>
		/// Signature used to queue UpdateRealtimeGraphCall through Dispatcher.BeginInvoke.
		/// </summary>
		private delegate void UpdateRealtimGraphDelegate(double value1);

		public DV_ChillerSS3301V18()
		{
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Sets controller before Init so the click handlers can read controller.recent_data; the
		/// parameterless constructor leaves it unset.
		/// </summary>
		public DV_ChillerSS3301V18(Controller ctrl, string controllerName)
		{
			InitializeComponent();
			this.controller = ctrl;
			UpdateTextBlock(txtDetailController, controllerName);
			Init();
		}

		private void Init()
		{
			System.Windows.Media.Color[] graphColors = new System.Windows.Media.Color[] {
				System.Windows.Media.Color.FromRgb(0xFF, 0xA1, 0x00),
			};

			this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

			// One line graph in the single colour above, drawn 2 wide and labelled with the
			// localized "temper" string.
			realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), graphColors[0], 2, Res2Str("temper"));
			realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
		}

		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// X comes from the sample time through dateAxis, so the points sit on the date axis's
			// own numeric scale.
			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);
			return ds;
		}

		/// <summary>
		/// Reads fixed offsets 3 through 22, so a non-empty frame shorter than 23 bytes cannot be
		/// decoded. Each 16-bit field is stored high byte first and copied in reversed order for
		/// BitConverter on a little-endian host.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			if (data == null)
				return;

			if (data.Length == 0)
				return;

			byte[] tmpByte = new byte[2];

			// setup temper
			tmpByte[0] = data[4];
			tmpByte[1] = data[3];
			Int16 value;
			// Example: data[3]=0x00, data[4]=0xFA gives tmpByte {0xFA,0x00}, so value 250, shown
			// as 25℃. 0xFF,0x38 gives -200, shown as -20℃.
			value = BitConverter.ToInt16(tmpByte, 0);
			double dval;
			dval = (double)value * 0.1;
			string str = dval.ToString() + "℃";
			UpdateTextBlock(this.setupTemper, str);
			UpdateTextBlock(this.txtSetupTemper, str);

			// cooling temper
			tmpByte[0] = data[6];
			tmpByte[1] = data[5];
			value = BitConverter.ToInt16(tmpByte, 0);
			dval = (double)value * 0.1;
			str = dval.ToString() + "℃";
			UpdateTextBlock(this.txtSetupCoolingTemper, str);

			// sensor dev
			tmpByte[0] = data[8];
			tmpByte[1] = data[7];
			value = BitConverter.ToInt16(tmpByte, 0);
			dval = (double)value * 0.1;
			str = dval.ToString() + "℃";
			UpdateTextBlock(this.txtSetupSensorDev, str);

			// high temper
			tmpByte[0] = data[10];
			tmpByte[1] = data[9];
			value = BitConverter.ToInt16(tmpByte, 0);
			// A raw 0 here means the high-temperature limit is shown as "unused" and not as 0℃.
			if (value == 0)
			{
				str = Res2Str("unused");
			}
			else
			{
				dval = (double)value * 0.1;
				str = dval.ToString() + "℃";
			}
			UpdateTextBlock(this.txtSetupHighTemper, str);

			// heating
			tmpByte[0] = data[12];
			tmpByte[1] = data[11];
			value = BitConverter.ToInt16(tmpByte, 0);
			// The raw sentinel -300 (which would read -30℃) is shown as "unused".
			if (value == -300)
			{
				str = Res2Str("unused");
			}
			else
			{
				dval = (double)value * 0.1;
				str = dval.ToString() + "℃";
			}
			UpdateTextBlock(this.txtSetupHeating, str);

			// pump down
			UInt16 uvalue;
			tmpByte[0] = data[14];
			tmpByte[1] = data[13];
			// Pump-down and restart delay are unsigned whole seconds with no 0.1 scaling. 0 means
			// "unused".
			uvalue = BitConverter.ToUInt16(tmpByte, 0);
			if (uvalue == 0)
			{
				str = Res2Str("unused");
			}
			else
			{
				str = uvalue.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(this.txtSetupPumpDown, str);

			// restart delay
			tmpByte[0] = data[16];
			tmpByte[1] = data[15];
			uvalue = BitConverter.ToUInt16(tmpByte, 0);
			if (uvalue == 0)
			{
				str = Res2Str("unused");
			}
			else
			{
				str = uvalue.ToString() + Res2Str("sec");
			}
			UpdateTextBlock(this.txtSetupRestartDelay, str);

			// Power
			SetImagePowerButton(this.imgPower, data[18], 0x01);

			// SYSTEM LED
			SetLEDForSystem(data[18], 0x02, this.imgSystemFreeze);
			// Bits of data[18]: 0x01 power, 0x02 freeze, 0x04 pump, 0x08 cooling, 0x10 solenoid,
			// 0x20 heating.
			SetLEDForSystem(data[18], 0x04, this.imgSystemPump);
			SetLEDForSystem(data[18], 0x08, this.imgSystemCooling);
			SetLEDForSystem(data[18], 0x10, this.imgSystemSol);
			SetLEDForSystem(data[18], 0x20, this.imgSystemHeating);

			// CirculatingPump
			if ((data[18] & 0x04) > 0)
				UpdateAnimation(ani, "CirculatingPump", true);
			else
				UpdateAnimation(ani, "CirculatingPump", false);

			// Compressor
			if ((data[18] & 0x08) > 0)
				UpdateAnimation(ani, "Compressor", true);
			else
				UpdateAnimation(ani, "Compressor", false);

			// SolenoidValve
			if ((data[18] & 0x10) > 0)
				UpdateAnimation(ani, "SolenoidValve", true);
			else
				UpdateAnimation(ani, "SolenoidValve", false);

			// CoolingWaterPipe
			if ((data[18] & 0x04) > 0)
				UpdateAnimation(ani, "CoolingWaterPipe", true);
			else
				UpdateAnimation(ani, "CoolingWaterPipe", false);

			// RefrigerantPipe
			if ((data[18] & 0x08) > 0)
				UpdateAnimation(ani, "RefrigerantPipe", true);
			else
				UpdateAnimation(ani, "RefrigerantPipe", false);

			// Water
			if ((data[18] & 0x10) > 0)
				UpdateAnimation(ani, "Water", true);
			else
				UpdateAnimation(ani, "Water", false);

			// Heater
			if ((data[18] & 0x20) > 0)
				UpdateAnimation(ani, "Heater", true);
			else
				UpdateAnimation(ani, "Heater", false);

			// warning
			SetLEDForWarning(data[20], 0x01, this.imgWarnPump);
			// data[20] carries the warning bits, one per LED, 0x01 through 0x20.
			SetLEDForWarning(data[20], 0x02, this.imgWarnComp);
			SetLEDForWarning(data[20], 0x04, this.imgWarnWaterFlow);
			SetLEDForWarning(data[20], 0x08, this.imgWarnSensorOpen);
			SetLEDForWarning(data[20], 0x10, this.imgWarnSensorShort);
			SetLEDForWarning(data[20], 0x20, this.imgWarnHighTemper);

			// Current temper
			tmpByte[0] = data[22];
			tmpByte[1] = data[21];
			value = BitConverter.ToInt16(tmpByte, 0);
			dval = (double)value * 0.1;
			double dTemp = dval;
			// Unlike the setpoint fields, the current temperature is always formatted with one
			// decimal, e.g. 25 becomes "25.0℃".
			str = string.Format("{0:F1}℃", dval);
			UpdateTextBlock(this.curTemper, str);

			// Realtime Graph
			UpdateRealtimeGraph(dTemp);
		}

		private void UpdateRealtimeGraph(double value1)
		{
			// Queues the update on the plotter's dispatcher so the collection the chart reads is
			// changed only on that thread.
			this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1 });
		}

		private void UpdateRealtimeGraphCall(double value1)
		{
			DateTime now = DateTime.Now;
			try
			{
				// Drops samples from the front while they are older than RealtimeGraphWidth
				// minutes. For example, a width of 10 keeps the last 600 seconds. Because items
				// are appended in time order, the first recent item ends the loop.
				while (this.rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem headItem = this.rtgraph_col1[0];
					if ((DateTime.Now - headItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						this.rtgraph_col1.RemoveAt(0);
					else
						break;
				}

				if (this.rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem tailItem = this.rtgraph_col1[this.rtgraph_col1.Count-1];
					// Skips a sample whose time is not later than the last one, so X values stay
					// strictly increasing.
					if (now <= tailItem.Date)
						return;
				}

				RealtimeGraphItem item1 = new RealtimeGraphItem { Date = now, Rate = value1 };
				this.rtgraph_col1.Add(item1);

			}
			catch (Exception ex)
			{
				// Errors are only logged; the chart simply misses this sample.
				Logging.PrintLog("DV_ChillerSS3301V18::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// Each handler passes a unit, a setup code, a scale of 10 (or 1 for seconds), a
			// display range and the matching minimum and maximum to the base-class helper.
			string limit = string.Format("{0} : -30.0~70.0℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 0xC8, 10.0, limit, -30.0, 70.0);
		}

		private void btnSetupCoolingTemper_Click(object sender, RoutedEventArgs e)
		{
			string limit = string.Format("{0} : 0.3~9.9℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 0xC9, 10.0, limit, 0.3, 9.9);
		}

		private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
		{
			string limit = string.Format("{0} : -10.0~10.0℃", Res2Str("range"));
			SetupControllerValue(sender, "℃", 0xCA, 10.0, limit, -10.0, 10.0);
		}

		private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
		{
			string limit = string.Format("{0} : 0.1~50.0℃", Res2Str("range"));
			// Also passes the raw sentinel that means "unused", its label, and whether
			// controller.recent_data[3] currently equals that sentinel.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 0xCB, 10.0, limit, 0.1, 50.0, false, 0, Res2Str("unused"), controller.recent_data[3] == 0);
		}

		private void btnSetupHeating_Click(object sender, RoutedEventArgs e)
		{
			string limit = string.Format("{0} : -29.9~70.0℃", Res2Str("range"));
			// Same pattern with the -300 sentinel used for heating in UpdateUI.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 0xCC, 10.0, limit, -29.9, 70.0, false, -300, Res2Str("unused"), controller.recent_data[4] == -300);
		}

		private void btnSetupPumpDown_Click_1(object sender, RoutedEventArgs e)
		{
			string limit = string.Format("{0} : 1~{1}{2}", Res2Str("range"), 240, Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xCD, 1.0, limit, 1.0, 240.0, false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
		}

		private void btnSetupRestartDelay_Click(object sender, RoutedEventArgs e)
		{
			string limit = string.Format("{0} : 1~{1}{2}", Res2Str("range"), 240, Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 0xCE, 1.0, limit, 1.0, 240.0, false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
		}

		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}

			// Sends the current value of controller.recent_data[7] with mask 0x01, the same bit
			// that drives the power image in UpdateUI.
			SetupChangePowerValue(0xCF, (ushort)controller.recent_data[7], 0x01);
		}

		public override void InitializeUI()
		{
			// Stops all animations and shows power, system and warning images in their zero state
			// before any frame arrives.
			RunAnimation(ani, false);
			SetImagePowerButton(imgPower, 0, 0x00);
			SetLEDForSystem(0x00, 0x00, imgSystemPump);
			SetLEDForSystem(0x00, 0x00, imgSystemFreeze);
			SetLEDForSystem(0x00, 0x00, imgSystemCooling);
			SetLEDForSystem(0x00, 0x00, imgSystemSol);
			SetLEDForSystem(0x00, 0x00, imgSystemHeating);

			// Warning images are cleared through SetLEDForSystem with a zero mask, not through
			// SetLEDForWarning.
			SetLEDForSystem(0x00, 0x00, imgWarnPump);
			SetLEDForSystem(0x00, 0x00, imgWarnComp);
			SetLEDForSystem(0x00, 0x00, imgWarnWaterFlow);
			SetLEDForSystem(0x00, 0x00, imgWarnSensorOpen);
			SetLEDForSystem(0x00, 0x00, imgWarnSensorShort);
			SetLEDForSystem(0x00, 0x00, imgWarnHighTemper);

			// Clears every text field that UpdateUI fills.
			UpdateTextBlock(this.setupTemper, "");
			UpdateTextBlock(this.curTemper, "");
			UpdateTextBlock(this.txtSetupTemper, "");
			UpdateTextBlock(this.txtSetupCoolingTemper, "");
			UpdateTextBlock(this.txtSetupHeating, "");
			UpdateTextBlock(this.txtSetupHighTemper, "");
			UpdateTextBlock(this.txtSetupPumpDown, "");
			UpdateTextBlock(this.txtSetupRestartDelay, "");
			UpdateTextBlock(this.txtSetupSensorDev, "");
		}
	}
}
