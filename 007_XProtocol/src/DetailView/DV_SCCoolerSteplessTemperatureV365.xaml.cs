using Common;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Win32;
using System;
using System.Collections.ObjectModel;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Util;

using System.Windows.Media.Animation;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// SC Steples온도조절기 V365 에 사용되는 DetailView
	/// </summary>

	public partial class DV_SCCoolerSteplessTemperatureV365 : BaseDetailView
	{
		#region Member variable

		private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, bool bShowValue4);
		ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4;

		#endregion

		#region ON/OFF Style
        private void SetState(Border bd, bool bState)
        {
            // Display
            bd.Dispatcher.BeginInvoke(new Action<Border, bool>(SetStateCall), bd, bState);
        }
		/// <summary>
		/// Assumes Init has already loaded onStyle and offStyle. While they are null, the border
		/// would be given no style.
		/// </summary>
		private void SetStateCall(Border bd, bool bState)
		{
			if(bState) bd.Style = onStyle;
			else bd.Style = offStyle;
		}
		Style onStyle = null;
		Style offStyle = null;
		#endregion

		#region constructor

		public DV_SCCoolerSteplessTemperatureV365()
		{
			InitializeComponent();
			Init();
		}

        /// <summary>
        /// 생성자(Controller와 controller 이름을 설정
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="controllerName"></param>
		public DV_SCCoolerSteplessTemperatureV365(Controller ctrl, String controllerName)
		{
			InitializeComponent();

            // The controller is set before Init, and the later click handlers read
            // controller.recent_data. The parameterless constructor leaves it null, and the power
            // and defrost handlers check for that.
            controller = ctrl;
			UpdateTextBlock(txtDetailController, controllerName);
            
			Init();
		}
		#endregion

		#region
		/// <summary>
        /// 차트, Style 초기화
		/// </summary>
		private void Init()
		{
			// Graph
			Color[] colors = new Color[4] { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6), Color.FromRgb(255, 3, 199), Color.FromRgb(167, 150, 255) };

			rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
			rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

			var sets1 = CreateRealtimeGraphDataSource(rtgraph_col1);
			var sets2 = CreateRealtimeGraphDataSource(rtgraph_col2);
			var sets3 = CreateRealtimeGraphDataSource(rtgraph_col3);
			var sets4 = CreateRealtimeGraphDataSource(rtgraph_col4);

			// The series order here must match the value order in UpdateRealtimeGraph: inlet,
			// discharge, outlet, super cooling.
			realtimePlotter.AddLineGraph(sets1, colors[0], 2, Res2Str("inlet_temper"));
			realtimePlotter.AddLineGraph(sets2, colors[1], 2, Res2Str("discharge_temper"));
			realtimePlotter.AddLineGraph(sets3, colors[2], 2, Res2Str("outlet_temper"));
			realtimePlotter.AddLineGraph(sets4, colors[3], 2, Res2Str("supercooling_temper"));
			realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

			// The style keys must match the resources declared in the XAML. A missing key gives
			// null through the 'as' cast rather than an exception.
			onStyle = Resources["StateON"] as Style;
			offStyle = Resources["StateOFF"] as Style;
		}

		/// <summary>
		/// Maps each item to X through dateAxis.ConvertToDouble, so the points line up with the
		/// horizontal date axis. Y is the raw Rate in ℃.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => (double)ci.Rate);
			return ds;
		}
		#endregion

		#region Update UI

		/// <summary>
		/// 화면을 그린다
		/// </summary>
		/// <param name="data">UART1 data</param>
		public override void UpdateUI(byte[] data)
		{
			// A null or empty frame leaves the screen unchanged, which stops the fixed-offset
			// reads below from failing on an empty buffer.
			if (data == null) return;
			if (data.Length == 0) return;
			byte[] tmp = new byte[2];
			short shortValue;
			ushort ushortValue;
			double dblInlet = 0, dblDischarge = 0, dblOutlet = 0, dblSupercooling = 0;
			bool bGraphValue4 = false;

			String str;

			//-- Setup

			// Room temperature
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 200);
			// Values stored with times 10 are shown with one decimal, so a raw 35 reads 3.5℃ and a
			// raw -25 reads -2.5℃.
			UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", shortValue * 0.1));

			// min
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 201);
			UpdateTextBlock(txtSetupMinimumTemper, String.Format("{0:F1}℃", shortValue * 0.1));

			// max
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 202);
			UpdateTextBlock(txtSetupMaximumTemper, String.Format("{0:F1}℃", shortValue * 0.1));

			// Capacity Increase temperature
			shortValue = CalAddress.mGetConverterAddrToLowByte(data, 203);
			UpdateTextBlock(txtSetupCapacityIncrease, String.Format("{0:F1}℃", shortValue * 0.1));

			// Compressor stop temperature
			shortValue = CalAddress.mGetConverterAddrToLowByte(data, 204);
			UpdateTextBlock(txtSetupCompStop, String.Format("{0:F1}℃", shortValue * 0.1));

			// Inlet sensor calibration
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 205);
			UpdateTextBlock(txtSetupInletCal, String.Format("{0:F1}℃", shortValue * 0.1));

			// Pump down time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 207);
			UpdateTextBlock(txtSetupPumpDown, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Restart protection time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 208);
			UpdateTextBlock(txtSetupRestartT, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Running time after defrosting
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 209);
			UpdateTextBlock(txtSetupRunTime, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Capacity Increase & decrease time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 210);
			// The ON time is stored in tenths of a second and the OFF time in whole seconds. A raw
			// 15 here shows 1.5 seconds.
			UpdateTextBlock(txtSetupCapacityIndecON, String.Format("{0:F1}{1}", ushortValue * 0.1, Res2Str("sec")));
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 211);
			UpdateTextBlock(txtSetupCapacityIndecOFF, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Discharge temperature compressor stop
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 212);
			// The two discharge limits are stored as whole degrees (times 1), so no 0.1 scaling is
			// applied.
			UpdateTextBlock(txtSetupDischargeCompStop, String.Format("{0}℃", shortValue));

			// Discharge temperature B.P.V. ON
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 213);
			UpdateTextBlock(txtSetupDischargeInjectionON, String.Format("{0}℃", shortValue));

			// Discharge sensor calibration
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 214);
			UpdateTextBlock(txtSetupDischargeCal, String.Format("{0:F1}℃", shortValue * 0.1));

			// Defrost cycle
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 215);
			UpdateTextBlock(txtSetupDefrostCycle, String.Format("{0}{1}", ushortValue, Res2Str("hours")));

			// Defrost time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 216);
			UpdateTextBlock(txtSetupDefrostTime, String.Format("{0}{1}", ushortValue, Res2Str("minute")));

			// During delta operation 
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 217);
			UpdateTextBlock(txtSetupDeltaRun, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Fan control
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 218);
			// A zero value maps to the first list entry and any nonzero value to the second. This
			// matches the 0 and 1 entries that the list setters write.
			if (ushortValue == 0) str = Res2Str("auto");	// 0: Auto
			else str = Res2Str("manual");					// 1: Custom
			UpdateTextBlock(txtSetupFanControl, str);

			// Temperature control
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 219);
			if (ushortValue == 0) str = Res2Str("inlet_temper");	// 0: Inlet
			else str = Res2Str("outlet_temper");					// 1: Outlet
			UpdateTextBlock(txtSetupControlTemper, str);


			// Oil circulation confirmation time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 226);
			UpdateTextBlock(txtSetupOilCirculation, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Oil level confirmation time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 227);
			UpdateTextBlock(txtSetupOilLevel, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Restart delay time after oil supply is completed
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 228);
			UpdateTextBlock(txtSetupCoolingDelay, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Discharge temperature B.P.V. OFF
			shortValue = CalAddress.mGetConverterAddrToLowByte(data, 229);
			UpdateTextBlock(txtSetupDischargeDevOFF, String.Format("{0:F1}℃", shortValue * 0.1));

			// Capacity control temperature
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 230);
			UpdateTextBlock(txtSetupCapacityDecrease, String.Format("{0:F1}℃", shortValue * 0.1));

			// Accumulated compressor driving time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 231);
			UpdateTextBlock(txtAccumComp, String.Format("{0}{1}", ushortValue, Res2Str("hours")));

			// water flow detection confirmation time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 232);
			UpdateTextBlock(txtSetupWFSA, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Superheated sensor calibration
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 233);
			UpdateTextBlock(txtSetupOutletCal, String.Format("{0:F1}℃", shortValue * 0.1));

			// LP signal confirmation time
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 234);
			UpdateTextBlock(txtSetupLP, String.Format("{0}{1}", ushortValue, Res2Str("sec")));

			// Compressor minimum operation temperature
			shortValue = CalAddress.mGetConverterAddrToLowByte(data, 235);
			UpdateTextBlock(txtSetupCompRun, String.Format("{0:F1}℃", shortValue * 0.1));

			// Power interruption recovery operation
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 236);
			if (ushortValue == 0) str = Res2Str("unused");
			else str = Res2Str("used");
			UpdateTextBlock(txtSetupOutageRecovery, str);

			// Capacity Increase operation
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 238);
			if (ushortValue == 0) str = Res2Str("on_on_off");	// On/On/Off
			else str = Res2Str("on_on_on");						// On/On/On
			UpdateTextBlock(txtSetupIncreaseON, str);

            // Super cooling
            ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 239);
            // While the super cooling sensor is unused, its row in the current-temperature grid is
            // collapsed to 0 px and the fourth graph series gets no new points. A nonzero value
            // restores the 40 px row.
            if (ushortValue == 0)
            {
                str = Res2Str("unused");
                SetRowDefinitionHeight(rdfSuperCooling, 0, GridUnitType.Pixel);
            }
			else
            {
                str = Res2Str("used");
                SetRowDefinitionHeight(rdfSuperCooling, 40, GridUnitType.Pixel);
                bGraphValue4 = true;
            }
			UpdateTextBlock(txtSetupSuperCoolingSensor, str);

			// Super cooling 온도
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 240);
			// A stored zero is shown as "unused" instead of 0.0℃. The setup handler offers 0 as
			// the matched "unused" value.
			if (shortValue == 0) str = Res2Str("unused");
			else str = String.Format("{0:F1}℃", shortValue * 0.1);
			UpdateTextBlock(txtSetupSuperCoolingTemper, str);

			// Time for Solenoid valve operation after compressor stop
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 241);
			if (ushortValue == 0) str = Res2Str("unused");
			else str = String.Format("{0}{1}", ushortValue, Res2Str("sec"));
			UpdateTextBlock(txtSetupStopDelay, str);


			// Protection input contacts setting
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 242);
			UpdateTextBlock(txtCPComp, ((ushortValue & 0x0001) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPCondenserFan, ((ushortValue & 0x0002) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPWaterFlow, ((ushortValue & 0x0004) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPOilLevel, ((ushortValue & 0x0008) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPLP, ((ushortValue & 0x0010) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPAirblower, ((ushortValue & 0x0020) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPINT, ((ushortValue & 0x0040) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPDI10, ((ushortValue & 0x0080) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPRemote, ((ushortValue & 0x0100) > 0) ? "N.C" : "N.O");
			UpdateTextBlock(txtCPHP, ((ushortValue & 0x0200) > 0) ? "N.C" : "N.O");

			// DI-10 setting
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 244);
			// The DI-10 input is labelled in three places, the setup value, the warning LED title
			// and the contact title, so all three change together.
			if (ushortValue == 0)
			{
				str = Res2Str("oil_dp");	// oil delta P
				UpdateTextBlock(txtWarnDI10Title, str);
				UpdateTextBlock(txtCPDI10Title, str);
			}
			else
			{
				str = Res2Str("rp");	// reverse phase
				UpdateTextBlock(txtWarnDI10Title, str);
				UpdateTextBlock(txtCPDI10Title, str);
			}
			UpdateTextBlock(txtSetupDI10, str);


			// Power
            SetImagePowerButton(imgPower, data[94], (byte)1);
            
			// Defrost
            SetState(bdDefrost, ((data[94] & 0x02) > 0));
            
			// SV
            SetState(bdSV, ((data[94] & 0x04) > 0));
            
			// COMP
            SetState(bdComp, ((data[94] & 0x08) > 0));

            // Remote stop 
            ShowControl(txtRemoteStop, ((data[94] & 0x40) > 0));
            
			//-- Status

			// Warning 1
			int idx = CalAddress.mGetConverterAddressPos(246);
			SetLEDForWarning(data[idx], 0x01, imgWarnDischargeOverheat);
			SetLEDForWarning(data[idx], 0x02, imgWarnAirblowerOvercurrent);
			SetLEDForWarning(data[idx], 0x04, imgWarnSuperCoolingSensor);
			SetLEDForWarning(data[idx], 0x08, imgWarnSuperCoolingTemper);
			SetLEDForWarning(data[idx], 0x10, imgWarnINT);
			SetLEDForWarning(data[idx], 0x20, imgWarnDI10);
			SetLEDForWarning(data[idx], 0x40, imgWarnOutletSensor);
			SetLEDForWarning(data[idx], 0x80, imgWarnWaterFlow);

			// Warning 2
			idx++;
			SetLEDForWarning(data[idx], 0x01, imgWarnHP);
			SetLEDForWarning(data[idx], 0x02, imgWarnCompOvercurrent);
			SetLEDForWarning(data[idx], 0x04, imgWarnCondenserFan);
			SetLEDForWarning(data[idx], 0x08, imgWarnOilCirculation);
			SetLEDForWarning(data[idx], 0x10, imgWarnOilLevel);
			SetLEDForWarning(data[idx], 0x20, imgWarnLP);
			SetLEDForWarning(data[idx], 0x40, imgWarnInletSensor);
			SetLEDForWarning(data[idx], 0x80, imgWarnDischargeSensor);


			// Output 1
			idx = CalAddress.mGetConverterAddressPos(247) + 1;
			SetLEDForSystem(data[idx], 0x01, imgOutputSV1);
			SetLEDForSystem(data[idx], 0x02, imgOutputSV2);
			SetLEDForSystem(data[idx], 0x04, imgOutputSV3);
			SetLEDForSystem(data[idx], 0x08, imgOutputSV4);
			SetLEDForSystem(data[idx], 0x10, imgOutputMCY);
			SetLEDForSystem(data[idx], 0x20, imgOutputMCD);
			SetLEDForSystem(data[idx], 0x40, imgOutputInjection);
			SetLEDForSystem(data[idx], 0x80, imgOutputLQSV);

			// Output 2
			idx = CalAddress.mGetConverterAddressPos(248) + 1;
			SetLEDForSystem(data[idx], 0x01, imgOutputDefrostHeater);
			// Bit 0x02 of the second output byte is not shown.
			SetLEDForSystem(data[idx], 0x04, imgOutputAirblower);

			// 입력
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 251);
			// The live temperatures are kept as doubles so the same scaled values feed both the
			// text and the graph.
			dblInlet = shortValue * 0.1;
			UpdateTextBlock(txtCurInlet, String.Format("{0:F1}℃", dblInlet));

			// 토출
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 252);
			dblDischarge = shortValue * 0.1;
			UpdateTextBlock(txtCurDischarge, String.Format("{0:F1}℃", dblDischarge));

			// 출력
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 253);
			dblOutlet = shortValue * 0.1;
			UpdateTextBlock(txtCurOutlet, String.Format("{0:F1}℃", dblOutlet));

			// Degree of Supereheat
			shortValue = CalAddress.mGetConverterAddrToInt16(data, 254);
			dblSupercooling = shortValue * 0.1;
			UpdateTextBlock(txtCurSupercooling, String.Format("{0:F1}℃", dblSupercooling));

			// Program
			ushortValue = CalAddress.mGetConverterAddrToUInt16(data, 257);
			if (ushortValue == 0)
				UpdateTextBlock(txtSetupProgram, Res2Str("unit_cooler"));
			else
				UpdateTextBlock(txtSetupProgram, Res2Str("chiller"));



            // Draw Realtime Graph
            UpdateRealtimeGraph(dblInlet, dblDischarge, dblOutlet, dblSupercooling, bGraphValue4);
        }

        /// <summary>
        ///  Realtime Graph를 그린다.
        /// </summary>
        /// <param name="value1">입력 온도</param>
        /// <param name="value2">토출 온도</param>
        /// <param name="value3">출력 온도</param>
        /// <param name="value4">Super cooling 온도</param>
        /// <param name="bShowValue4">Super cooling 온도 표시 여부</param>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, bool bShowValue4)
        {
			// UpdateUI may run off the UI thread, so the graph update is queued to the plotter's
			// dispatcher. BeginInvoke does not wait, and samples are applied in the order they
			// were queued.
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bShowValue4);
		}
		/// <summary>
		/// Runs on the UI thread and owns all four graph collections. Only this method adds or
		/// removes points, so they are never changed while the plotter enumerates them.
		/// </summary>
		private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, bool bShowValue4)
		{
			DateTime now = DateTime.Now;
			try
			{
                // Drops points from the front while the oldest inlet point is older than the graph
                // width. The width is in minutes, so a width of 10 keeps 600 seconds. The first
                // collection sets the pace. The second and third lose one point per pass with it,
                // and the fourth only while its oldest point is no newer than the expired one.
                while (true)
				{
					if (rtgraph_col1.Count > 0)
					{
                        RealtimeGraphItem item = rtgraph_col1[0];

                        // Uses DateTime.Now rather than the captured now, so the age is measured
                        // at the moment of each check.
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) 
						{
							if(rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
							if(rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
							if(rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
							if(rtgraph_col4 != null && rtgraph_col4.Count > 0 && rtgraph_col4[0].Date <= item.Date) rtgraph_col4.RemoveAt(0);
						}
						else
						{
							break;
						}
					}
					else
					{
						break;
					}
				}

				// Skips the sample when the clock has not moved past the last stored point, for
				// example a second call within the same tick or after the clock is set back. This
				// keeps the X values rising along the date axis.
				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
					if (now <= item.Date) return;
				}

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                // The super cooling series gets a point only while the sensor is marked as used.
                // Its collection can therefore hold fewer points than the other three.
                if (bShowValue4) rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
            }
            catch (Exception e)
            {
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }
 
        #endregion

        #region Button 클릭 이벤트


        /// <summary>
        /// Power Button을 클릭했을 경우 동작
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            
            // recent_data is indexed by address minus 200, so index 45 is the current value of
            // address 245. The last argument selects bit 1 of that value for power.
            SetupChangePowerValue(245, (ushort)controller.recent_data[45], 1);
           
        }

        /// <summary>
        /// Defrost Button을 클릭했을 경우 동작
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Uses the same register 245 as power, with bit 2 selecting defrost.
            SetupChangeDefrostValue(245, (ushort)controller.recent_data[45], 2);
        }

		#endregion

		#region Setup Method
		
		/// <summary>
        /// 실내온도 설정을 변경을 한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			// The set point is limited to the stored minimum and maximum limits, read from
			// recent_data indexes 1 and 2 (addresses 201 and 202) and scaled by 0.1.
			double min = controller.recent_data[1] * 0.1;
			double max = controller.recent_data[2] * 0.1;
			String sRange = String.Format("{0}:{1:F1} ~ {2:F1}℃", Res2Str("range"), min, max);

			// addr: 200 / times: 10 / 3.1 Temperature / 008C
			SetupControllerValue(sender, "℃", 200, 10, sRange, min, max);
        }

		/// <summary>
		/// Compressor 최저 운전온도를 설정한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCompRun_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:0~9.9℃", Res2Str("range"));

			// addr: 235 / times: 10 / 3.2.4 Compressor minimum operation temperature(Compressor Run Temperature) / 002D
			SetupControllerValue(sender, "℃", 235, 10, sRange, 0, 9.9);
		}

		/// <summary>
		/// Capacity-up의 제어온도를 설정한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCapacityIncrease_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:0~9.9℃", Res2Str("range"));

			// addr: 203 / times: 10 / 3.2.1 Capacity increase / 0020
			SetupControllerValue(sender, "℃", 203, 10, sRange, 0, 9.9);
		}

		/// <summary>
        /// Capacity-down 제어온도를 설정한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCapacityDecrease_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:0~9.9℃", Res2Str("range"));

			// addr: 230 / times: 10 / 3.2.3 Capacity down / 0036
			SetupControllerValue(sender, "℃", 230, 10, sRange, 0, 9.9);
		}

		/// <summary>
		/// Compressor 정지 온도를 설정한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:0.2~9.9℃", Res2Str("range"));

			// addr: 204 / times: 10/ 3.2.2 Compressor stop temperature / 0035
			SetupControllerValue(sender, "℃", 204, 10, sRange, 0.2, 9.9);
		}

		/// <summary>
		/// 제상주기 설정을 변경을 한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("hours");
			String sRange = String.Format("{0}:0~24{1}", Res2Str("range"), unit);

			// addr: 215 / times: 1 / 3.5.1 Defrost cycle / 003F
			SetupControllerValue(sender, unit, 215, 1, sRange, 0, 24);
        }

		/// <summary>
		/// Defrost Time을 설정한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("minute");
			String sRange = String.Format("{0}:0~60{1}", Res2Str("range"), unit);

			// addr: 216 / times: 1 / 3.5.2 Defrost Time / 0040
			SetupControllerValue(sender, unit, 216, 1, sRange, 0, 60);
		}

		/// <summary>
		///  제품 형태를 설정을 한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupProgram_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvi = new ListValueItems();
			lvi.Add(0, Res2Str("unit_cooler"));			// Unit Cooler
			lvi.Add(1, Res2Str("chiller"));				// Chiller

			// 범위: 0~1 (Unit Cooler / Chiller) / addr: 257 / 
			SetupControllerListValue(sender, controller.recent_data[57], 257, true, lvi);
		}

		/// <summary>
        /// 입력감지 센서 보정 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupInletCal_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:-9.9~9.9℃", Res2Str("range"));

			// 범위: -9.9~9.9(±9.9°C) / times: 10 / addr: 205 / 3.3.1 Sensor calibration / 0029
			ParameterSetupControllerValue(sender, "℃", 205, 10, sRange, -9.9, 9.9);
		}

		/// <summary>
        /// 토출 센서 보정 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDischargeCal_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:-9.9~9.9℃", Res2Str("range"));

			// 범위: -9.9~9.9(±9.9°C) / times: 10 / addr: 214 / 3.3.2 Discharge Sensor calibration / 0039
			ParameterSetupControllerValue(sender, "℃", 214, 10, sRange, -9.9, 9.9);
		}

		/// <summary>
        /// 출력감지 센서 보정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupOutletCal_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:-9.9~9.9℃", Res2Str("range"));

			// 범위: -9.9~9.9(±9.9°C) / times: 10 / addr: 233 / 3.3.3 Sensor calibration / 0035
			ParameterSetupControllerValue(sender, "℃", 233, 10, sRange, -9.9, 9.9);
		}

		/// <summary>
		/// Pump Down 시간을 설정한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~240{1}", Res2Str("range"), unit);

			// addr: 207 / times: 1 / 3.4.1 Pump down time / 0030h
			ParameterSetupControllerValue(sender, unit, 207, 1, sRange, 0, 240);
		}

		/// <summary>
        /// 최저 온도
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupMinimumTemper_Click(object sender, RoutedEventArgs e)
		{
			// The upper bound is the current maximum limit, so the minimum cannot be set above it.
			// Example: with a maximum of 30.0℃, the allowed range is -45.0 to 30.0℃.
			double max = controller.recent_data[2] * 0.1;
			String sRange = String.Format("{0}:-45.0~{1:F1}℃", Res2Str("range"), max);

			// addr: 201 / times: 10 / 3.4.2 Limit value of the temperature setting (minimum) / 0017
			ParameterSetupControllerValue(sender, "℃", 201, 10, sRange, -45, max);
		}

		/// <summary>
        /// 최고 온도
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupMaximumTemper_Click(object sender, RoutedEventArgs e)
		{
			// The lower bound is the current minimum limit, so the maximum cannot be set below it.
			double min = controller.recent_data[1] * 0.1;
			String sRange = String.Format("{0}:{1:F1}~80.0℃", Res2Str("range"), min);

			// addr: 202 / times: 10 / 3.4.3 Limit value of the temperature setting (maximum) / 001D
			ParameterSetupControllerValue(sender, "℃", 202, 10, sRange, min, 80);
		}

		/// <summary>
        /// 재시동 보호시간
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupRestartT_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~900{1}", Res2Str("range"), unit);

			// addr: 208 / times: 1 / 3.4.4 Restart protection time / 00D0
			ParameterSetupControllerValue(sender, unit, 208, 1, sRange, 0, 900);
		}

		/// <summary>
        /// 제상 후 운전시간 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupRunTime_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~240{1}", Res2Str("range"), unit);

			// addr: 209 / times: 1 / 3.4.5 Running time after defrosting / 0037
			ParameterSetupControllerValue(sender, unit, 209, 1, sRange, 0, 240);
		}

		/// <summary>
		/// Capacity Increase ON 주기
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCapacityIndecON_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~9.9{1}", Res2Str("range"), unit);

			// addr: 210 / times: 10 / 3.4.6 Capacity Increase & decrease time (disable high-precision control only) / 0029
			ParameterSetupControllerValue(sender, unit, 210, 10, sRange, 0, 9.9);
		}

		/// <summary>
		/// Capacity Increase OFF 주기
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCapacityIndecOFF_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~99{1}", Res2Str("range"), unit);

			// addr: 211 / times: 1 / 3.4.7 Capacity Increase & decrease time (disable high-precision control only) / 001D
			ParameterSetupControllerValue(sender, unit, 211, 1, sRange, 0, 99);
		}

		/// <summary>
        /// LP확인 시간
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupLP_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~240{1}", Res2Str("range"), unit);

			// addr: 234 / times: 1 / 3.6.1 LP signal confirmation time / 0032
			ParameterSetupControllerValue(sender, unit, 234, 1, sRange, 0, 240);
		}

		/// <summary>
		/// 유압 확인 시간을 설정한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~240{1}", Res2Str("range"), unit);

			// addr: 226 / times: 1 / 3.6.2 Oil circulation confirmation time / 002C
			ParameterSetupControllerValue(sender, unit, 226, 1, sRange, 0, 240);
		}

		/// <summary>
		/// 유량확인 시간을 설정한다
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~240{1}", Res2Str("range"), unit);

			// addr: 227 / times: 1 / 3.5.3 Oil level confirmation time / 0040
			ParameterSetupControllerValue(sender, unit, 227, 1, sRange, 0, 240);
		}

		/// <summary>
		/// 급유 완료 후 재가동 지연시간 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~240{1}", Res2Str("range"), unit);

			// addr: 228 / times: 1 / 3.5.3 Restart delay time after oil supply is completed / 002f
			ParameterSetupControllerValue(sender, unit, 228, 1, sRange, 0, 240);
		}

		/// <summary>
		/// 통수감지 확인시간
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupWFSA_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~240{1}", Res2Str("range"), unit);

			// addr: 232 / times: 1 / 3.5.6 Water flow detection confirmation time (WFSA) / 0034
			ParameterSetupControllerValue(sender, unit, 232, 1, sRange, 0, 240);
		}

		/// <summary>
        /// 토출 온도에 따른 압축기 보호
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDischargeCompStop_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:0~150℃", Res2Str("range"));

			// addr: 212 / times: 1 / 3.5.7 Discharge temperature compressor stop / 001FH
			ParameterSetupControllerValue(sender, "℃", 212, 1, sRange, 0, 150);
		}

		/// <summary>
        /// 토출 온도 BPV on 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDischargeInjectionON_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:0~150℃", Res2Str("range"));

			// addr: 213 / times: 1 / 3.5.8 Discharge temperature B.P.V. ON / 0020H
			ParameterSetupControllerValue(sender, "℃", 213, 1, sRange, 0, 150);
		}

		/// <summary>
		/// 토출 온도 BPV OFF
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDischargeDevOFF_Click(object sender, RoutedEventArgs e)
		{
			String sRange = String.Format("{0}:-9.9~9.9℃", Res2Str("range"));

			// addr: 229 / times: 10 / 3.5.9 Discharge temperature B.P.V. OFF / 0047H
			ParameterSetupControllerValue(sender, "℃", 229, 10, sRange, -9.9, 9.9);
		}

		/// <summary>
		/// Delta 가동 시간
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDeltaRun_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~100{1}", Res2Str("range"), unit);

			// addr: 217 / times: 1 / 3.1.2 During Delta operation / 0026H
			ParameterSetupControllerValue(sender, unit, 217, 1, sRange, 0, 100);
		}

		/// <summary>
		/// FAN 제어 상태 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupFanControl_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvi = new ListValueItems();
			lvi.Add(0, Res2Str("auto"));			// Auto
			lvi.Add(1, Res2Str("manual"));			// Manual

			// 범위: 0~1 (Auto / Manual) / addr: 218 / 3.8.2 Fan control / 
			SetupControllerListValue(sender, controller.recent_data[18], 218, true, lvi);
		}

		/// <summary>
		/// 제어온도 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupControlTemper_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvi = new ListValueItems();
			lvi.Add(0, Res2Str("inlet_temper"));		// 입력
			lvi.Add(1, Res2Str("outlet_temper"));		// 출력

			// 범위: 0~1 (Inlet / Outlet) / addr: 219 / 3.8.1 Temperature control / 
			SetupControllerListValue(sender, controller.recent_data[19], 219, true, lvi);
		}

		/// <summary>
		/// 정전복원 운전 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvi = new ListValueItems();
			lvi.Add(0, Res2Str("unused"));			// Unused
			lvi.Add(1, Res2Str("used"));			// Used

			// 범위: 0~1 (Unused / Used) / addr: 236 / 3.7.1 Power interruption recovery operation / 
			SetupControllerListValue(sender, controller.recent_data[36], 236, true, lvi);
		}

		/// <summary>
        /// Capacity UP 운전
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupIncreaseON_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvi = new ListValueItems();
			lvi.Add(0, Res2Str("on_on_off"));		// On/On/Off
			lvi.Add(1, Res2Str("on_on_on"));		// On/On/On

			// 범위: 0~1 (On/On/Off / On/On/On) / addr: 238 / 3.7.2 Capacity Increase operation / 
			SetupControllerListValue(sender, controller.recent_data[38], 238, true, lvi);
		}

		/// <summary>
        /// Super cooling 센서 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupSuperCoolingSensor_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvi = new ListValueItems();
			lvi.Add(0, Res2Str("unused"));			// Unused
			lvi.Add(1, Res2Str("used"));			// Used

			// 범위: 0~1 (Unused / Used) / addr: 239 / 3.7.3 Super cooling / 
			SetupControllerListValue(sender, controller.recent_data[39], 239, true, lvi);
		}

		/// <summary>
        /// Super cooling 온도 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupSuperCoolingTemper_Click(object sender, RoutedEventArgs e)
		{
			String unit = "℃";
			String sRange = String.Format("{0}:-40.0~60.0{1}", Res2Str("range"), unit);

			// addr: 240 / times: 10 / 3.7.4 Super cooling / 0067
			SetupControllerValue_SingleMatchedValue(sender, unit, 240, 10, sRange, -40, 60, true, 0, Res2Str("unused"), (controller.recent_data[40] == 0));
        }

		/// <summary>
        /// 압축기 정지 후 전자밸브 동작시간 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
		{
			String unit = Res2Str("sec");
			String sRange = String.Format("{0}:0~250{1}", Res2Str("range"), unit);

			// addr: 241 / times: 1 / 3.7.5 Time for Solenoid valve operation after compressor stop / 01e2
			SetupControllerValue_SingleMatchedValue(sender, unit, 241, 1, sRange, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[41] == 0));
        }

		/// <summary>
		/// DI-10 설정
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnSetupDI10_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems lvi = new ListValueItems();
			lvi.Add(0, Res2Str("oil_dp"));		// oil Δp
			lvi.Add(1, Res2Str("rp"));			// reverse phase

			// 범위: 0~1 (oil Δp / reverse phase) / addr: 244 / 
			SetupControllerListValue(sender, controller.recent_data[44], 244, true, lvi);
		}
		#endregion

		/// <summary>
		/// UI 형태를 초기 상태로 그린다
		/// </summary>
		public override void InitializeUI()
		{
			// Top Area
			{
				// Resets every indicator to its idle state before data arrives. A mask of 0 always
				// turns the LED off whatever the value.
				SetImagePowerButton(imgPower, 0, 0);
				ShowControl(txtRemoteStop, false);
				SetState(bdDefrost, false);
				SetState(bdSV, false);
				SetState(bdComp, false);
				// txtSetupLP is also cleared again further below, so removing one of the two calls
				// has no effect.
				UpdateTextBlock(txtSetupLP, "");

				SetLEDForSystem(0, 0, imgOutputMCY);

				SetLEDForSystem(0, 0, imgOutputMCD);

				SetLEDForSystem(0, 0, imgOutputSV1);

				SetLEDForSystem(0, 0, imgOutputSV2);

				SetLEDForSystem(0, 0, imgOutputSV3);

				SetLEDForSystem(0, 0, imgOutputSV4);

				SetLEDForSystem(0, 0, imgOutputAirblower);

				SetLEDForSystem(0, 0, imgOutputDefrostHeater);

				SetLEDForSystem(0, 0, imgOutputInjection);

				SetLEDForSystem(0, 0, imgOutputLQSV);

				SetLEDForSystem(0, 0, imgWarnAirblowerOvercurrent);

				SetLEDForSystem(0, 0, imgWarnCompOvercurrent);

				SetLEDForSystem(0, 0, imgWarnCondenserFan);

				SetLEDForSystem(0, 0, imgWarnDI10);

				SetLEDForSystem(0, 0, imgWarnDischargeOverheat);

				SetLEDForSystem(0, 0, imgWarnDischargeSensor);

				SetLEDForSystem(0, 0, imgWarnHP);

				SetLEDForSystem(0, 0, imgWarnInletSensor);

				SetLEDForSystem(0, 0, imgWarnINT);

				SetLEDForSystem(0, 0, imgWarnLP);

				SetLEDForSystem(0, 0, imgWarnOilCirculation);

				SetLEDForSystem(0, 0, imgWarnOilLevel);

				SetLEDForSystem(0, 0, imgWarnOutletSensor);

				SetLEDForSystem(0, 0, imgWarnSuperCoolingSensor);

				SetLEDForSystem(0, 0, imgWarnSuperCoolingTemper);

				SetLEDForSystem(0, 0, imgWarnWaterFlow);

				UpdateTextBlock(txtAccumComp, "");
				UpdateTextBlock(txtCPAirblower, "");
				UpdateTextBlock(txtCPComp, "");
				UpdateTextBlock(txtCPCondenserFan, "");
				UpdateTextBlock(txtCPDI10, "");
				UpdateTextBlock(txtCPDI10Title, "");
				UpdateTextBlock(txtCPHP, "");
				UpdateTextBlock(txtCPINT, "");
				UpdateTextBlock(txtCPLP, "");
				UpdateTextBlock(txtCPOilLevel, "");
				UpdateTextBlock(txtCPRemote, "");
				UpdateTextBlock(txtCPWaterFlow, "");
				UpdateTextBlock(txtCurDischarge, "");
				UpdateTextBlock(txtCurInlet, "");
				UpdateTextBlock(txtCurOutlet, "");
				UpdateTextBlock(txtCurSupercooling, "");
				UpdateTextBlock(txtSetupCapacityDecrease, "");
				UpdateTextBlock(txtSetupCapacityIncrease, "");
				UpdateTextBlock(txtSetupCapacityIndecOFF, "");
				UpdateTextBlock(txtSetupCapacityIndecON, "");
				UpdateTextBlock(txtSetupCompRun, "");
				UpdateTextBlock(txtSetupCompStop, "");
				UpdateTextBlock(txtSetupControlTemper, "");
				UpdateTextBlock(txtSetupCoolingDelay, "");
				UpdateTextBlock(txtSetupDefrostCycle, "");
				UpdateTextBlock(txtSetupDefrostTime, "");
				UpdateTextBlock(txtSetupDeltaRun, "");
				UpdateTextBlock(txtSetupDI10, "");
				UpdateTextBlock(txtSetupDischargeCal, "");
				UpdateTextBlock(txtSetupDischargeCompStop, "");
				UpdateTextBlock(txtSetupDischargeDevOFF, "");
				UpdateTextBlock(txtSetupDischargeInjectionON, "");
				UpdateTextBlock(txtSetupFanControl, "");
				UpdateTextBlock(txtSetupIncreaseON, "");
				UpdateTextBlock(txtSetupInletCal, "");
				UpdateTextBlock(txtSetupLP, "");
				UpdateTextBlock(txtSetupMaximumTemper, "");
				UpdateTextBlock(txtSetupMinimumTemper, "");
				UpdateTextBlock(txtSetupOilCirculation, "");
				UpdateTextBlock(txtSetupOilLevel, "");
				UpdateTextBlock(txtSetupOutageRecovery, "");
				UpdateTextBlock(txtSetupOutletCal, "");
				UpdateTextBlock(txtSetupProgram, "");
				UpdateTextBlock(txtSetupPumpDown, "");
				UpdateTextBlock(txtSetupRestartT, "");
				UpdateTextBlock(txtSetupRunTime, "");
				UpdateTextBlock(txtSetupStopDelay, "");
				UpdateTextBlock(txtSetupSuperCoolingSensor, "");
				UpdateTextBlock(txtSetupSuperCoolingTemper, "");
				UpdateTextBlock(txtSetupTemper, "");
				UpdateTextBlock(txtSetupWFSA, "");
				UpdateTextBlock(txtWarnDI10Title, "");
			}
		}
	}
}
