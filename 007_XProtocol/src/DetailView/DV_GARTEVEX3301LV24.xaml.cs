/*
 * Shows and edits the state of one refrigeration controller in a WPF detail view, with behavior
 * chosen per controller by string comparisons on controller.ProtocolKey. Init hides or reveals
 * setup buttons and warning lamps for each key, and wires a one-second flicker timer and a live
 * temperature plot. UpdateUI decodes each incoming data frame into settings text, status LEDs,
 * equipment animations and a new graph point. The graph point is posted to the UI dispatcher and
 * kept within a time window. The Click and MouseUp handlers open setup dialogs through base-class
 * helpers, taking current values from controller.recent_data and writing to numbered addresses
 * from 200 upward. While a modal schedule window is open, UpdateUI sends it defrost times, and the
 * window sends edited times back through ChangeDefrostTime.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Util;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Windows.Media;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	public partial class DV_GARTEVEX3301LV24 : BaseDetailView
	{
		#region Field data/object

		/// <summary>
		/// Points of the live temperature plot. UpdateRealtimeGraphCall appends to it and trims it
		/// on the UI thread, and the plot reads it through the data source built in Init.
		/// </summary>
		private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Set only while the defrost schedule dialog is open, so UpdateUI can push schedule times
        /// into it; null at all other times.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

		//Looper for GARTEVEX3301ARREMOTEV324001 Version
        private System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;
		#endregion

		#region Property
		#endregion

		#region Constructor
		/// <summary>
		/// Default constructor(Design Target)
		/// </summary>
		public DV_GARTEVEX3301LV24()
		{
			InitializeComponent();

			Init();
		}

		/// <summary>
		/// Runtime constructor. The controller name goes into the header text, and controller is
		/// assigned before Init because every branch in Init reads controller.ProtocolKey.
		/// </summary>
		public DV_GARTEVEX3301LV24(Common.Controller ctrl, string controllerName)
		{
			InitializeComponent();

            // Setup Common Part
            UpdateTextBlock(txtDetailController, controllerName);
            
            //Setup view data
            controller = ctrl;

            Init();
		}
        #endregion

        #region Function
        /// <summary>
        /// Builds the flicker timer and the plot series, then adjusts control visibility by
        /// protocol key. The first if/else-if chain picks at most one key, but the later
        /// independent ifs overlap. LINTV500001, for example, matches the pump-down-2 branch, the
        /// defrost step/start/schedule block, the temperature limit block and its own delay-unit
        /// block.
        /// </summary>
        private void Init()
		{
			// Looper for GARTEVEX3301ARREMOTEV324001
            tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            // The one-second interval is the flicker period of txtRemoteStop. The timer stays
            // disabled until UpdateUI enables it for the two remote-stop keys.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the timer when the view is unloaded, so ticks no longer toggle a control that
            // is not shown.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

			Color[] cols_1 = new Color[]{Color.FromRgb(255, 161, 0)};

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // One orange line, two pixels wide, labelled with the localized temperature string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), cols_1[0], 2.0, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;


			//GARTEVEX3301LPTINTV250001에서는 송풍 제어가 없고, LP 불안정 경보가 없는 상태로 출고됨
            //GARTEVEX3301LPTINTV260001에서는 송풍 제어가 없고, LP 불안정 경보가 없는 상태로 출고되고, 출고 이후에 팬 정지 경보가 추가됨
			if (controller.ProtocolKey == "UCSS3301LPTINTV250001")
            {
                // These two LPTINTV keys have no blowing control button and no unstable-LP lamp;
                // 260001 also shows the fan alarm button.
                btnSetupAirBlowControl_Cooling.Visibility = Visibility.Hidden;

                imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                txtLPUnstabled.Visibility = Visibility.Hidden;
            }
			else if(controller.ProtocolKey == "UCSS3301LPTINTV260001")
            {
                btnSetupAirBlowControl_Cooling.Visibility = Visibility.Hidden;

                imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                txtLPUnstabled.Visibility = Visibility.Hidden;

                btnSetupAlarmFan.Visibility = Visibility.Visible;
            }
			//GARTEVEX3301XINTV221001 Version 인터락 버전 추가
            //GARTEVEX3301ZALSALIAV330001 V3.3 Window 7 Ver
			else if (controller.ProtocolKey == "UCSS3301XINTV221001" || controller.ProtocolKey == "UCSS3301ZALSALIAV330001")
            {
                // The interlock keys reuse the heating tolerance row as a heating setting by
                // retitling it. They also expose the air-blow-during-defrost button, whose value
                // UpdateUI reads from data[21..22].
                imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                txtLPUnstabled.Visibility = Visibility.Hidden;

                UpdateTextBlock(txtSetupHeatingDevTitle, Res2Str("heating_set"));

                btnSetupAirBlowingOnDefrost.Visibility = Visibility.Visible;
            }
			//GARTEVEX3301ARREMOTEV324001 Version
			else if (controller.ProtocolKey == "UCSS3301ARREMOTEV324001")
            {
                // ARREMOTEV324001 and LZALLENIXRMV200001 hide both LP lamps. These are also the
                // two keys whose remote-stop bit drives the flicker timer in UpdateUI.
                imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                txtLPUnstabled.Visibility = Visibility.Hidden;

                imgWarnLP.Visibility = Visibility.Hidden;
                txtLP.Visibility = Visibility.Hidden;

                UpdateTextBlock(txtSetupHeatingDevTitle, Res2Str("heating_set"));
            }
			else if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
            {
                imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                txtLPUnstabled.Visibility = Visibility.Hidden;

                imgWarnLP.Visibility = Visibility.Hidden;
                txtLP.Visibility = Visibility.Hidden;
            }
			else if (controller.ProtocolKey == "UCSS3301DEFROSTV301001")
            {
                imgWarnLPUnstabled.Visibility = Visibility.Hidden;
                txtLPUnstabled.Visibility = Visibility.Hidden;
            }
			else if (controller.ProtocolKey == "UCSS3301LINTV400001")
            {
                // LINTV400001 uses addresses 221 to 223 for mixing run time, mixing stop time and
                // defrost basis. The LINTV49x/500 keys reuse 221 for pump-down 2 and 222/223 for
                // other settings, so these buttons are shown by key exclusively.
                btnSetupMixingRunTime.Visibility = Visibility.Visible;
                btnSetupMixingStopTime.Visibility = Visibility.Visible;
                btnSetupDefrosting.Visibility = Visibility.Visible;
            }
            else if (controller.ProtocolKey == "UCSS3301LINTV492001" ||
                      controller.ProtocolKey == "UCSS3301LINTV493001" ||
                      controller.ProtocolKey == "UCSS3301LINTV495001" ||
                      controller.ProtocolKey == "UCSS3301LINTV495002" ||
                      controller.ProtocolKey == "UCSS3301LINTV498001" ||
                      controller.ProtocolKey == "UCSS3301LINTV499001" ||
                      controller.ProtocolKey == "UCSS3301LINTV500001")
            {
                btnSetupPumpDown2.Visibility = Visibility.Visible;
            }

			if (controller.ProtocolKey == "UCSS3301LINTV495001" ||
				 controller.ProtocolKey == "UCSS3301LINTV495002" ||
				 controller.ProtocolKey == "UCSS3301LINTV498001" ||
				 controller.ProtocolKey == "UCSS3301LINTV499001" ||
				 controller.ProtocolKey == "UCSS3301LINTV500001")
			{
                // Defrost step, start condition and schedule share addresses 222 to 233, and
                // UpdateUI fills them for exactly this set of keys.
                btnSetupDefrostStep.Visibility = Visibility.Visible;
                btnSetupStartCondition.Visibility = Visibility.Visible;
                btnSetupDefrostSchedule.Visibility = Visibility.Visible;
			}
			
			
			if (controller.ProtocolKey == "UCSS3301LINTV495002" ||
				 controller.ProtocolKey == "UCSS3301LINTV498001" ||
				 controller.ProtocolKey == "UCSS3301LINTV499001" ||
				 controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				// The limit buttons edit addresses 234/235, which also bound the set temperature
				// range in btnSetupTemper_Click.
				btnSetupTempUpperLimit.Visibility = Visibility.Visible;
				btnSetupTempLowerLimit.Visibility = Visibility.Visible;
			}

			if(controller.ProtocolKey == "UCSS3301LINTV500001")
			{
                // Only LINTV500001 has the seconds/minutes unit at address 209 and the
                // post-defrost cooling delay at 213.
                btnSetupDefrostDelayTimeSettingUnit.Visibility = Visibility.Visible;
                btnSetupStartCoolingDelayAfterDefrost.Visibility = Visibility.Visible;
				
			}			
		}

		/// <summary>
		/// Looper Handler for GARTEVEX3301ARREMOTEV324001
		/// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Toggles visibility on each tick, giving one second shown and one second hidden.
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

		/// <summary>
		/// X comes from each item's Date converted through dateAxis, and Y comes from Rate, so the
		/// plot follows the items held in the given collection.
		/// </summary>
		protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
		{
			EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
			// ConvertToDouble turns each DateTime into the date axis's numeric scale, so points
			// line up with the axis labels.
			ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
			ds.SetYMapping(ci => ci.Rate);
			return ds;
        }

		/// <summary>
		/// Decodes one frame. Each setting is a two-byte value stored high byte first: pair n sits
		/// at data[3 + 2n] and data[4 + 2n]. The setup handlers write the same setting to address
		/// 200 + n and read it back from recent_data[n]. For example, set temperature is pair 0 at
		/// data[3..4] and address 200, and defrost type is pair 8 at data[19..20] and address 208.
		/// Null or empty frames and a missing controller return early.
		/// </summary>
		public override void UpdateUI(byte[] data)
		{
			if (data == null) return;
			if (data.Length == 0) return;
			if (controller == null) return;

			byte[] buf = new byte[2];
			
			// Swapping the bytes before BitConverter makes data[3] the high byte on a
			// little-endian machine. Example: data[3]=0xFF and data[4]=0x38 give 0xFF38 = -200,
			// shown as -20℃ after the tenths scaling.
			buf[0] = data[4];
			buf[1] = data[3];
			short nShort = BitConverter.ToInt16(buf, 0);
			double temper_level1 = nShort * 0.1;		//설정온도
			string msg = temper_level1.ToString() + "℃";
			UpdateTextBlock(txtSetupTemperMainPanel, msg);

			// The same set temperature text goes to both the main panel and the setup row.
			UpdateTextBlock(txtSetupTemper, msg);

			buf[0] = data[6];
			buf[1] = data[5];
			nShort = BitConverter.ToInt16(buf, 0);
			temper_level1 = nShort * 0.1;							// 편차 설정 온도
			msg = temper_level1.ToString() + "℃";
			UpdateTextBlock(txtSetupToleranceTemper, msg);
			
			buf[0] = data[8];
			buf[1] = data[7];
			UInt16 status16 = BitConverter.ToUInt16(buf, 0);	//제상주기
			// Zero marks the defrost cycle as unused; otherwise the raw count is shown in hours,
			// e.g. 6 gives 6 followed by the hours string.
			if (status16 == 0)
				msg = Res2Str("unused");
			else
				msg = string.Format("{0}{1}", status16, Res2Str("hours"));
			UpdateTextBlock(txtSetupDefrostCycle, msg);

			buf[0] = data[10];
			buf[1] = data[9];
			status16 = BitConverter.ToUInt16(buf, 0);			//제상시간
			// Defrost time is shown as the raw count of minutes, with no unused case.
			msg = status16.ToString() + Res2Str("minute");
			UpdateTextBlock(txtSetupDefrostTime, msg);

            buf[0] = data[12];
            buf[1] = data[11];
            // Only the low byte data[12] is used, read as a signed byte, so the correction spans
            // -12.8 to 12.7℃. For example, 0xFB is -5 and shows -0.5℃.
            sbyte s1 = unchecked((sbyte)(data[12]));
			temper_level1 = s1 * 0.1;		//센서높낮이 보정값
			msg = temper_level1.ToString() + "℃";
			UpdateTextBlock(txtSetupSensorTolerance, msg);

			buf[0] = data[14];
			buf[1] = data[13];
			// Pair 5 (data[13..14]) is the low temperature setting, in unsigned tenths.
			status16 = BitConverter.ToUInt16(buf, 0);			//열내림 온도
			if (controller != null)
			{
				// Each key group uses its own raw marker for unused. The first group treats values
				// up to 19 as unused (so 20 shows 2.0℃), LINTV240002 uses 0, and the third group
				// treats values up to 4 as unused (5 shows 0.5℃). These match the markers
				// btnSetupLowTemper_Click passes to the setup dialog. A key in none of the groups
				// leaves the label unchanged.
				switch (controller.ProtocolKey)
				{
					case "UCSS3301LINTV240001":
					case "UCSS3301LINTV400001":
					case "UCSS3301LPTINTV250001":
					case "UCSS3301LPTINTV260001":
					case "UCSS3301LINTV490001":
					case "UCSS3301LINTV492001":
					case "UCSS3301LINTV493001":
					case "UCSS3301LINTV495001":
					case "UCSS3301LINTV495002":
						if (status16 > 19)
						{
							temper_level1 = status16 * 0.1;
							msg = temper_level1.ToString() + "℃";
						}
						else
							msg = Res2Str("unused");
						UpdateTextBlock(txtSetupLowTemper, msg);
						break;
					case "UCSS3301LINTV240002":
						if (status16 > 0)
						{
							temper_level1 = status16 * 0.1;
							msg = temper_level1.ToString() + "℃";
						}
						else
							msg = Res2Str("unused");
						UpdateTextBlock(txtSetupLowTemper, msg);
						break;
					case "UCSS3301XINTV221001":
					case "UCSS3301ARREMOTEV324001":
					case "UCSS3301ZALSALIAV330001":
					case "UCSS3301LZALLENIXRMV200001":
					case "UCSS3301DEFROSTV301001":
					case "UCSS3301LINTV498001":
					case "UCSS3301LINTV499001":
					case "UCSS3301LINTV500001":
						if (status16 > 4)
						{
							temper_level1 = status16 * 0.1;
							msg = temper_level1.ToString() + "℃";
						}
						else
							msg = Res2Str("unused");
						UpdateTextBlock(txtSetupLowTemper, msg);
						break;
				}
			}
			
			buf[0] = data[16];
			buf[1] = data[15];
			// Pair 6 (data[15..16]) is the high temperature setting, in unsigned tenths.
			status16 = BitConverter.ToUInt16(buf, 0);			//열오름 온도
			if (controller != null)
			{
				// Same key groups and unused markers as the low temperature switch above, applied
				// to the high temperature setting.
				switch (controller.ProtocolKey)
				{
					case "UCSS3301LINTV240001":
					case "UCSS3301LINTV400001":
					case "UCSS3301LPTINTV250001":
					case "UCSS3301LPTINTV260001":
					case "UCSS3301LINTV490001":
					case "UCSS3301LINTV492001":
					case "UCSS3301LINTV493001":
					case "UCSS3301LINTV495001":
					case "UCSS3301LINTV495002":
						if (status16 > 19)
						{
							temper_level1 = status16 * 0.1;
							msg = temper_level1.ToString() + "℃";
						}
						else
							msg = Res2Str("unused");
						UpdateTextBlock(txtSetupHiTemper, msg);
						break;
					case "UCSS3301LINTV240002":
						if (status16 > 0)
						{
							temper_level1 = status16 * 0.1;
							msg = temper_level1.ToString() + "℃";
						}
						else
							msg = Res2Str("unused");
						UpdateTextBlock(txtSetupHiTemper, msg);
						break;
					case "UCSS3301XINTV221001":
					case "UCSS3301ARREMOTEV324001":
					case "UCSS3301ZALSALIAV330001":
					case "UCSS3301LZALLENIXRMV200001":
					case "UCSS3301DEFROSTV301001":
					case "UCSS3301LINTV498001":
					case "UCSS3301LINTV499001":
					case "UCSS3301LINTV500001":
						if (status16 > 4)
						{
							temper_level1 = status16 * 0.1;
							msg = temper_level1.ToString() + "℃";
						}
						else
							msg = Res2Str("unused");
						UpdateTextBlock(txtSetupHiTemper, msg);
						break;
				}
			}

            if (controller.ProtocolKey == "UCSS3301LPTINTV260001")
            {
				//GARTEVEX3301LPTINTV260001의 팬 정지 경보
                status16 = CalAddress.mGetConverterAddrToUInt16(data, 207);
                if (status16 == 0)
                    msg = Res2Str("unused");
                else
                    msg = string.Format("{0}{1}", status16, Res2Str("sec"));

                UpdateTextBlock(txtSetupAlarmFan, msg);
            }


			buf[0] = data[20];
			buf[1] = data[19];
			status16 = BitConverter.ToUInt16(buf, 0);			//제상방식
			// The five newer keys encode 0 as unused, 1 as natural and anything higher as heater.
			// All other keys encode 0 as natural and any nonzero value as heater. These match the
			// two item lists in btnSetupDefrostType_Click.
			if (controller.ProtocolKey == "UCSS3301LINTV495001" ||
				 controller.ProtocolKey == "UCSS3301LINTV495002" ||
				 controller.ProtocolKey == "UCSS3301LINTV498001" ||
				 controller.ProtocolKey == "UCSS3301LINTV499001" ||
				 controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				if (status16 == 0)
					msg = Res2Str("unused");
				else if (status16 == 1)
					msg = Res2Str("natural");
				else
					msg = Res2Str("heater");
			}
			else
			{
				if (status16 == 0)
					msg = Res2Str("natural");
				else
					msg = Res2Str("heater");
			}
			UpdateTextBlock(txtSetupDefrostType, msg);

			//GARTEVEX3301XINTV221001 Version 인터락 버전 추가
            //GARTEVEX3301ZALSALIAV330001 V3.3 Window 7 Ver
            if (controller.ProtocolKey == "UCSS3301XINTV221001" || controller.ProtocolKey == "UCSS3301ZALSALIAV330001")
            {
                // For the interlock keys, pair 9 (data[21..22]) is the air-blowing-during-defrost
                // flag: 0 shows OFF, any other value ON.
                buf[0] = data[22];
                buf[1] = data[21];
                status16 = BitConverter.ToUInt16(buf, 0);      //제상중 송풍
                if (status16 == 0)
                    msg = "OFF";
                else
                    msg = "ON";
                UpdateTextBlock(txtSetupAirBlowingOnDefrost, msg);

            }

			// Defaults to 0, so for every key other than LINTV500001 the delays below are shown in
			// seconds.
			ushort status16_for_1726 = 0;
			if (controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				//1726
				buf[0] = data[22];
				buf[1] = data[21];
				status16_for_1726 = BitConverter.ToUInt16(buf, 0);      //지연시간 설정 단위
				if (status16_for_1726 == 0)
					msg = Res2Str("sec");
				else
					msg = Res2Str("minute");
				UpdateTextBlock(txtSetupDefrostDelayTimeSettingUnit, msg);
			}
			buf[0] = data[24];
			buf[1] = data[23];
			status16 = BitConverter.ToUInt16(buf, 0);			//제상후 송풍
			// Pair 10 is the air blow delay after defrost, with 0 meaning unused. For LINTV500001
			// in minute mode the raw count is divided by 60 and truncated, e.g. 150 shows 2
			// minutes; otherwise the raw value is shown in seconds.
			if (status16 == 0)
				msg = Res2Str("unused");
			else
			{
				if (controller.ProtocolKey == "UCSS3301LINTV500001")
				{
					if(status16_for_1726 == 0)
						msg = status16.ToString() + Res2Str("sec");
					else
						msg = Math.Truncate((double)status16 / 60).ToString() + Res2Str("minute");
				}
				else
				{
					msg = status16.ToString() + Res2Str("sec");
				}
			}
			UpdateTextBlock(txtetupAirBlowAfterDefrosting, msg);

			buf[0] = data[26];
			buf[1] = data[25];
			// Pair 11 is the blowing control during cooling. Its per-key value lists match
			// btnSetupAirBlowControl_Cooling_Click.
			status16 = BitConverter.ToUInt16(buf, 0);			//냉동시 송풍제어
			if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
			{
				if (status16 == 0)
					msg = Res2Str("manual");
				else
					msg = Res2Str("auto");
			}
			else if(controller.ProtocolKey == "UCSS3301LINTV400001")
			{
				if (status16 == 0)
					msg = Res2Str("manual");
				else if (status16 == 1)
					msg = Res2Str("auto");
				else if (status16 == 2)
					msg = Res2Str("mixing");
			}
			else
			{
				if (status16 == 0)
					msg = Res2Str("continued");
				else
					msg = Res2Str("interlock2");
			}
			UpdateTextBlock(txtSetupAirBlowControl_Cooling, msg);

			buf[0] = data[28];
			buf[1] = data[27];
			// Read as signed because DEFROSTV301001 stores a forced defrost time as a negative
			// number of seconds. 0 means LP mode on most keys and unused on LZALLENIXRMV200001.
			short status16_inverse = BitConverter.ToInt16(buf, 0);	//펌프다운
			// A zero value shows unused on LZALLENIXRMV200001 and LP elsewhere. The DEFROSTV301001
			// key also resets the row title to pump down.
			if (status16_inverse == 0)
			{
				if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
					msg = Res2Str("unused");
				else
					msg = "LP";
                if (controller.ProtocolKey == "UCSS3301DEFROSTV301001")
                    UpdateTextBlock(txtSetupPumpDownName, Res2Str("pump_down"));
			}
			else
            {
				msg = status16_inverse.ToString() + Res2Str("sec");

                if (controller.ProtocolKey == "UCSS3301DEFROSTV301001")
                {
                    // A negative value retitles the row as forced defrost and shows its magnitude,
                    // e.g. -30 appears as 30 seconds. Positive values keep the pump down title.
                    if (status16_inverse < 0)
                    {
                        UpdateTextBlock(txtSetupPumpDownName, Res2Str("forced_defrost"));
                        status16_inverse *= -1;
                        msg = status16_inverse.ToString() + Res2Str("sec");
                    }
                    else
                        UpdateTextBlock(txtSetupPumpDownName, Res2Str("pump_down"));
                }
			}
			UpdateTextBlock(txtSetupPumpDown, msg);

			// Pair 13 (data[29..30]) is the cooling start delay after defrost, scaled like the air
			// blow delay above: 0 is unused, otherwise the value is shown in seconds or truncated
			// minutes.
			if (controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				buf[0] = data[30];
				buf[1] = data[29];
				status16 = BitConverter.ToUInt16(buf, 0);			//제상후 냉각 기동 지연
				if (status16 == 0)
					msg = Res2Str("unused");
				else
				{
					if (status16_for_1726 == 0)
						msg = status16.ToString() + Res2Str("sec");
					else
						msg = Math.Truncate((double)status16 / 60).ToString() + Res2Str("minute");
				}
			}
			UpdateTextBlock(txtSetupCoolingDelayAfterDefrost, msg);

			buf[0] = data[32];
			buf[1] = data[31];
			// Pair 14 is the heating tolerance, or the heating setting on the keys Init retitles.
			status16 = BitConverter.ToUInt16(buf, 0);			//가열측 편차
			// Heating tolerance markers differ by key group. The LPTINTV keys use 0 for no
			// heating, and the interlock, remote and DEFROSTV301001 keys treat values up to 4 as
			// unused. All other keys treat only 1 as unused and show every other value, including
			// 0, in tenths.
			if (controller.ProtocolKey == "UCSS3301LPTINTV250001" || controller.ProtocolKey == "UCSS3301LPTINTV260001")
			{
				if (status16 == 0)
					msg = Res2Str("no_heating");
				else
				{
					temper_level1 = status16 * 0.1;
					msg = temper_level1.ToString() + "℃";
				}
			}
			else if (controller.ProtocolKey == "UCSS3301XINTV221001" || controller.ProtocolKey == "UCSS3301ARREMOTEV324001" || controller.ProtocolKey == "UCSS3301ZALSALIAV330001"
                || controller.ProtocolKey == "UCSS3301DEFROSTV301001")
			{
				if (status16 > 4)
				{
					temper_level1 = status16 * 0.1;
					msg = temper_level1.ToString() + "℃";
				}
				else
					msg = Res2Str("unused");
			}
			else
			{
				if (status16 == 1)
					msg = Res2Str("unused");
				else
				{
					temper_level1 = status16 * 0.1;
					msg = temper_level1.ToString() + "℃";
				}
			}
			UpdateTextBlock(txtSetupHeatingTolerance, msg);


			// Device Info
			SetImagePowerButton(imgPower, (byte)data[34], 0x01);
			SetImageDefrostButton(imgForcedDefrost, (byte)data[34], 0x02);
			

			// Status Device
			SetLEDForSystem((byte)data[34], 0x02, imgSystemDefrost);
			SetLEDForSystem((byte)data[34], 0x04, imgSystemSol);
			SetLEDForSystem((byte)data[34], 0x08, imgSystemComp);
			SetLEDForSystem((byte)data[34], 0x10, imgSystemFan);
			SetLEDForSystem((byte)data[34], 0x20, imgSystemDefrostHeater);
			SetLEDForSystem((byte)data[34], 0x40, imgSystemRoomHeater);

			// Warnings come from pair 16. Its low byte data[36] carries sensor, temperature,
			// compressor and fan alarms, and its high byte data[35] carries the two LP alarms,
			// which Init hides for some keys.
			SetLEDForWarning((byte)data[36], 0x01, imgWarnSensor);
			SetLEDForWarning((byte)data[36], 0x10, imgWarnLowTemper);
			SetLEDForWarning((byte)data[36], 0x20, imgWarnHiTemper);
			SetLEDForWarning((byte)data[36], 0x40, imgWarnComp);
			SetLEDForWarning((byte)data[36], 0x80, imgWarnFan);
			SetLEDForWarning((byte)data[35], 0x10, imgWarnLP);
			SetLEDForWarning((byte)data[35], 0x80, imgWarnLPUnstabled);

			// Infomation
			buf[0] = data[38];
			buf[1] = data[37];
			nShort = BitConverter.ToInt16(buf, 0);
			temper_level1 = nShort * 0.1;	//현재온도
			double temper_min = temper_level1;

			double temper_now = temper_min;
			string s = string.Format("{0:F1}℃", temper_now); 
			UpdateTextBlock(txtCurTemperMainPanel, s);

			// Animation
            if ((data[34] & 0x02) > 0 || (data[34] & 0x20) > 0 || (data[34] & 0x40) > 0)
				UpdateAnimation(ani, "Defrost", true);
			else
				UpdateAnimation(ani, "Defrost", false);

			// The defrost animation above runs when any of bits 0x02, 0x20 or 0x40 is set; the
			// solenoid animation follows bit 0x04 alone.
			if ((data[34] & 0x04) > 0)
				UpdateAnimation(ani, "SolenoidValve", true);
			else
				UpdateAnimation(ani, "SolenoidValve", false);

			// Compressor and condenser animate together on bit 0x08.
			if ((data[34] & 0x08) > 0)
			{
				UpdateAnimation(ani, "Compressor", true);
				UpdateAnimation(ani, "Condensor", true);
			}
			else
			{
				UpdateAnimation(ani, "Compressor", false);
				UpdateAnimation(ani, "Condensor", false);
			}

			if ((data[34] & 0x10) > 0)
				UpdateAnimation(ani, "Evaporator", true);
			else
				UpdateAnimation(ani, "Evaporator", false);

			// The pipe animates whenever the solenoid or compressor bit is set, e.g. data[34] =
			// 0x04 animates the pipe and valve but not the compressor.
			if ((data[34] & 0x04) > 0 || (data[34] & 0x08) > 0)
				UpdateAnimation(ani, "Pipe", true);
			else
				UpdateAnimation(ani, "Pipe", false);

			// GARTEVEX3301ARREMOTEV324001
			// GARTEVEX3301LZALLENIXRMV200001
			// 원격 급제상 신호 FlICKER 
			if (controller.ProtocolKey == "UCSS3301ARREMOTEV324001")
			{
                // For ARREMOTEV324001, a clear bit 0x04 in data[44] starts the flicker. The timer
                // is enabled only if not already running, so the tick phase is kept. A set bit
                // stops the timer and hides txtRemoteStop so it does not stay visible mid-flicker.
                if ((data[44] & 0x04) == 0x00)
                {
                    if( !tFlickerRemoteStop.IsEnabled )
                        tFlickerRemoteStop.IsEnabled = true;
                }
                else
                {
                    tFlickerRemoteStop.IsEnabled = false;
                    ShowControl(txtRemoteStop, false);
                }
			}
			else if(controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
			{
                // LZALLENIXRMV200001 uses bit 0x01 of the same byte, with the same start and stop
                // handling.
                if ((data[44] & 0x01) == 0x00)
                {
                    if( !tFlickerRemoteStop.IsEnabled )
                        tFlickerRemoteStop.IsEnabled = true;
                }
                else
                {
                    tFlickerRemoteStop.IsEnabled = false;
                    ShowControl(txtRemoteStop, false);
                }
			}

			// BEGIN : Controller Exception
			if (controller.ProtocolKey == "UCSS3301LINTV400001")
			{
				// LINTV400001 reads mixing run and stop times in minutes from addresses 221 and
				// 222, with 0 meaning unused, and the defrost basis from 223.
				status16 = CalAddress.mGetConverterAddrToUInt16(data, 221);
				if (status16 == 0)
					msg = Res2Str("unused");
				else
					msg = string.Format("{0}{1}", status16, Res2Str("minute"));

				UpdateTextBlock(txtSetupMixingRunTime, msg);

				status16 = CalAddress.mGetConverterAddrToUInt16(data, 222);
				if (status16 == 0)
					msg = Res2Str("unused");
				else
					msg = string.Format("{0}{1}", status16, Res2Str("minute"));
				UpdateTextBlock(txtSetupMixingStopTime, msg);

				status16 = CalAddress.mGetConverterAddrToUInt16(data, 223);
				if (status16 == 0)
					msg = Res2Str("cycle");
				else if (status16 == 1)
					msg = Res2Str("comp_run_time");
				UpdateTextBlock(txtSetupDefrosting, msg);
			}
			else if ( controller.ProtocolKey == "UCSS3301LINTV492001" ||
					   controller.ProtocolKey == "UCSS3301LINTV493001" ||
					   controller.ProtocolKey == "UCSS3301LINTV495001" ||
					   controller.ProtocolKey == "UCSS3301LINTV495002" ||
					   controller.ProtocolKey == "UCSS3301LINTV498001" ||
					   controller.ProtocolKey == "UCSS3301LINTV499001" ||
					   controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				// The later LINTV keys use address 221 for the pump down 2 mode: 0 is normal, any
				// other value continuity.
				status16 = CalAddress.mGetConverterAddrToUInt16(data, 221);
				if (status16 == 0)
					msg = Res2Str("normal");
				else
					msg = Res2Str("continuity");

				UpdateTextBlock(txtSetupPumpDown2, msg);
			}
			// END : Controller Exception

			if (controller.ProtocolKey == "UCSS3301LINTV495001" ||
				 controller.ProtocolKey == "UCSS3301LINTV495002" ||
				 controller.ProtocolKey == "UCSS3301LINTV498001" ||
				 controller.ProtocolKey == "UCSS3301LINTV499001" ||
				 controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				//BEGIN :: 제상시작조건
				status16 = CalAddress.mGetConverterAddrToUInt16(data, 223);
				// Start condition at address 223: 0 is cycle, 1 is time.
				if (status16 == 0)
					msg = Res2Str("cycle");
				else if (status16 == 1)
					msg = Res2Str("time");

				UpdateTextBlock(txtSetupStartCondition, msg);
				//END :: 제상시작조건

				//BEGIN :: 제상 단수
				status16 = CalAddress.mGetConverterAddrToUInt16(data, 222);
				// Defrost step count at 222: 0 is unused, otherwise the count is shown with the
				// step suffix. status16 keeps this count and is passed to every SetDefrostTime
				// call below.
				if (status16 == 0)
					msg = Res2Str("unused");
				else
					msg = string.Format("{0}{1}", status16, Res2Str("step_2"));

				UpdateTextBlock(txtSetupDefrostStep, msg);
				//END :: 제상 단수


				//BEGIN :: 제상 스케쥴
				if( defrostScheduleWnd != null )
				{
					// Schedule slots 1 to 10 sit at addresses 224 to 233. The two bytes at the
					// position returned by mGetConverterAddressPos are passed in order, together
					// with the slot number.
					int startPos = CalAddress.mGetConverterAddressPos(224);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(1,  data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(225);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(226);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(227);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(228);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(229);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(230);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(231);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(232);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[startPos], data[startPos + 1], status16);
					startPos = CalAddress.mGetConverterAddressPos(233);
					defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[startPos], data[startPos + 1], status16);
				}
				//END :: 제상 스케쥴
			}

			if (controller.ProtocolKey == "UCSS3301LINTV495002" ||
				 controller.ProtocolKey == "UCSS3301LINTV498001" ||
				 controller.ProtocolKey == "UCSS3301LINTV498001" ||
				 controller.ProtocolKey == "UCSS3301LINTV499001" ||
				 controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				// Lower and upper temperature limits at addresses 234 and 235 are signed tenths,
				// e.g. -450 shows -45.0℃.
				status16_inverse = CalAddress.mGetConverterAddrToInt16(data, 234);
				UpdateTextBlock(txtSetupTempLowerLimit, string.Format("{0:F1}℃", status16_inverse * 0.1));

				status16_inverse = CalAddress.mGetConverterAddrToInt16(data, 235);
				UpdateTextBlock(txtSetupTempUpperLimit, string.Format("{0:F1}℃", status16_inverse * 0.1));
			}

			UpdateRealtimeGraph(temper_now);
		}

		/// <summary>
		/// Delegate type for posting UpdateRealtimeGraphCall to the dispatcher with one double
		/// argument.
		/// </summary>
		delegate void UpdateRealtimGraphDelegate(double value1);
		private void UpdateRealtimeGraph(double value1)
		{
			// BeginInvoke queues the append on the plot's dispatcher thread and returns at once,
			// so UpdateUI does not wait for the collection change.
			realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
		}

		private void UpdateRealtimeGraphCall(double value1)
		{
			DateTime current_date = DateTime.Now;

			try
			{
				while (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem first_item = rtgraph_col1[0];
					// Drops points from the front while they are older than RealtimeGraphWidth
					// minutes; e.g. a width of 10 keeps the last 600 seconds. Items are appended
					// in time order, so the first recent point ends the loop.
					if ((DateTime.Now - first_item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
						rtgraph_col1.RemoveAt(0);
					else
						break;
				}

				if (rtgraph_col1.Count > 0)
				{
					RealtimeGraphItem last_item = rtgraph_col1[rtgraph_col1.Count - 1];
					// Skips a sample whose time is not later than the last point, keeping dates
					// strictly increasing when two frames arrive within the clock's resolution.
					if (current_date <= last_item.Date)
						return;
				}

				rtgraph_col1.Add(new RealtimeGraphItem()
				{
					Date = current_date,
					Rate = value1
				});
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so a failed update leaves the graph as
				// it was.
				Util.Logging.PrintLog("DV_GARTEVEX3301LV24::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
			}
		}

		/// <summary>
		/// Edits address 200 with scale 10, matching the tenths UpdateUI shows. LPTINTV260001
		/// allows -60.0 to 50.0℃. The four newest keys use the stored limits at 234 and 235 as the
		/// range, e.g. limits -200 and 100 give -20.0 to 10.0℃. All other keys allow -45 to 45℃.
		/// </summary>
		private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
		{
			if (controller.ProtocolKey == "UCSS3301LPTINTV260001")
				SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10, string.Format("{0}:-60.0~50.0℃", Res2Str("range")), -60.0, 50.0);
			else if (controller.ProtocolKey == "UCSS3301LINTV495002" ||
					  controller.ProtocolKey == "UCSS3301LINTV498001" ||
					  controller.ProtocolKey == "UCSS3301LINTV499001" ||
					  controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				// Returns without opening a dialog before any frame has been stored for the
				// controller.
				if (controller.recent_data == null) return;

				double max = CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1;
				double min = CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;

				SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10, string.Format("{0}:{1:F1}~{2:F1}℃", Res2Str("range"), min, max), min, max);
			}
			else
				SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10, string.Format("{0}:-45~45℃", Res2Str("range")), -45.0, 45.0);
		}

		/// <summary>
		/// Tolerance at address 201, in tenths. The minimum is 0.1 or 0.2℃ and the maximum 5.0, 9.9
		/// or 50.0℃, depending on the key group.
		/// </summary>
		private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
		{
			if(controller.ProtocolKey == "UCSS3301XINTV221001" || controller.ProtocolKey == "UCSS3301ARREMOTEV324001" 
                || controller.ProtocolKey == "UCSS3301ZALSALIAV330001"
                )
				SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", (ushort)201, 10, string.Format("{0}:0.1~5.0℃", Res2Str("range")), 0.1, 5);
            else if(controller.ProtocolKey == "UCSS3301DEFROSTV301001")
				SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", (ushort)201, 10, string.Format("{0}:0.2~5.0℃", Res2Str("range")), 0.2, 5);
			else if (controller.ProtocolKey == "UCSS3301LPTINTV260001")
				SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", (ushort)201, 10, string.Format("{0}:0.2~50.0℃", Res2Str("range")), 0.2, 50.0);
			else if (controller.ProtocolKey == "UCSS3301LINTV490001" ||
					  controller.ProtocolKey == "UCSS3301LINTV492001" ||
					  controller.ProtocolKey == "UCSS3301LINTV493001" ||
					  controller.ProtocolKey == "UCSS3301LINTV495001" ||
					  controller.ProtocolKey == "UCSS3301LINTV495002" ||
					  controller.ProtocolKey == "UCSS3301LINTV498001" ||
					  controller.ProtocolKey == "UCSS3301LINTV499001" ||
					  controller.ProtocolKey == "UCSS3301LINTV500001")
				SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", (ushort)201, 10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
            else
				SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", (ushort)201, 10, string.Format("{0}:0.2~9.9℃", Res2Str("range")), 0.2, 9.9);
        }

		private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
		{
			// The five newer keys require a cycle of at least one hour. Other keys also accept 0,
			// which UpdateUI shows as unused.
			if (controller.ProtocolKey == "UCSS3301LINTV495001" ||
				 controller.ProtocolKey == "UCSS3301LINTV495002" ||
				 controller.ProtocolKey == "UCSS3301LINTV498001" ||
				 controller.ProtocolKey == "UCSS3301LINTV499001" ||
				 controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hour"), 202, 1, string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hour")), 1, 24);
			}
			else
			{
				SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hour"), 202, 1, string.Format("{0}:0~24{1}", Res2Str("range"), Res2Str("hour")), 0, 24); 
			}
		}

		private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
		{
			// Defrost time at address 203, in whole minutes from 1 to 59.
			SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, string.Format("{0}:1~59분", Res2Str("range"), Res2Str("minute")), 1, 59);
		}

		private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
		{
			// Sensor correction at address 204 goes through ParameterSetupControllerValue rather
			// than SetupControllerValue. LPTINTV260001 allows ±9.9℃, other keys ±5℃.
			if (controller.ProtocolKey == "UCSS3301LPTINTV260001")
				ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorTolerance.Text, "℃", (ushort)204, 10, string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
			else
				ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorTolerance.Text, "℃", (ushort)204, 10, string.Format("{0}:-5~5℃", Res2Str("range")), -5.0, 5.0);
		}

		/// <summary>
		/// Edits address 205 with scale 10. The dialog receives a marker and whether recent_data[5]
		/// currently equals it. The marker matches the value UpdateUI treats as unused for the same
		/// key group: 19, 0 or 4. Keys outside the groups open nothing.
		/// </summary>
		private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
		{
			if (controller == null)
				return;

			switch (controller.ProtocolKey)
			{
				case "UCSS3301LINTV240001":
				case "UCSS3301LINTV400001":
				case "UCSS3301LPTINTV250001":
				case "UCSS3301LPTINTV260001":
				case "UCSS3301LINTV490001":
				case "UCSS3301LINTV492001":
				case "UCSS3301LINTV493001":
				case "UCSS3301LINTV495001":
				case "UCSS3301LINTV495002":
					SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)205, 10, string.Format("{0}:2.0~30.0℃", Res2Str("range")), 2.0, 30.0, true, 19, Res2Str("unused"), controller.recent_data[5] == 19);
					break;
				case "UCSS3301LINTV240002":
					SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)205, 10, string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20.0, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
					break;
				case "UCSS3301XINTV221001":
				case "UCSS3301ARREMOTEV324001":
				case "UCSS3301ZALSALIAV330001":
				case "UCSS3301LZALLENIXRMV200001":
				case "UCSS3301DEFROSTV301001":
				case "UCSS3301LINTV498001":
				case "UCSS3301LINTV499001":
				case "UCSS3301LINTV500001":
					SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)205, 10, string.Format("{0}:0.5~30.0℃", Res2Str("range")), 0.5, 30.0, true, 4, Res2Str("unused"), controller.recent_data[5] == 4);
					break;
				default:
					break;
			}

        }

		/// <summary>
		/// Mirror of btnSetupLowTemper_Click for the high temperature at address 206 and
		/// recent_data[6], with the same groups, ranges and markers.
		/// </summary>
		private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
		{
			if (controller == null)
				return;

			switch (controller.ProtocolKey)
			{
				case "UCSS3301LINTV240001":
				case "UCSS3301LINTV400001":
				case "UCSS3301LPTINTV250001":
				case "UCSS3301LPTINTV260001":
				case "UCSS3301LINTV490001":
				case "UCSS3301LINTV492001":
				case "UCSS3301LINTV493001":
				case "UCSS3301LINTV495001":
				case "UCSS3301LINTV495002":
					SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", (ushort)206, 10, string.Format("{0}:2.0~30.0℃", Res2Str("range")), 2.0, 30.0, true, 19, Res2Str("unused"), controller.recent_data[6] == 19);
					break;
				case "UCSS3301LINTV240002":
					SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", (ushort)206, 10, string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20.0, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
					break;
				case "UCSS3301XINTV221001":
				case "UCSS3301ARREMOTEV324001":
                case "UCSS3301ZALSALIAV330001":
				case "UCSS3301LZALLENIXRMV200001":
                case "UCSS3301DEFROSTV301001":
                case "UCSS3301LINTV498001":
				case "UCSS3301LINTV499001":
				case "UCSS3301LINTV500001":
					SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", (ushort)206, 10, string.Format("{0}:0.5~30.0℃", Res2Str("range")), 0.5, 30.0, true, 4, Res2Str("unused"), controller.recent_data[6] == 4);
					break;
				default:
					break;
			}

        }

		/// <summary>
		/// Edits address 208. The list values match the decoding in UpdateUI for each key group,
		/// and recent_data[8] is passed as the current value.
		/// </summary>
		private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
		{
			if (controller.ProtocolKey == "UCSS3301LINTV495001" ||
				 controller.ProtocolKey == "UCSS3301LINTV495002" ||
				 controller.ProtocolKey == "UCSS3301LINTV498001" ||
				 controller.ProtocolKey == "UCSS3301LINTV499001" ||
				 controller.ProtocolKey == "UCSS3301LINTV500001")
			{
				ListValueItems items = new ListValueItems();
				items.Add(0, Res2Str("unused"));
				items.Add(1, Res2Str("natural"));
				items.Add(2, Res2Str("heater"));
				SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
			}
			else
			{
				ListValueItems items = new ListValueItems();
				items.Add(0, Res2Str("natural"));
				items.Add(1, Res2Str("heater"));
				SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
			}
		}
        
		/// <summary>
		/// Edits the address 209 unit for LINTV500001: 0 is seconds, 1 is minutes. The choice
		/// changes how UpdateUI shows the delays at 210 and 213 and which unit the two delay
		/// handlers use.
		/// </summary>
		private void btnSetupDefrostDelayTimeSettingUnit_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("sec"));
			items.Add(1, Res2Str("minute"));
			SetupControllerListValue(Res2Str("defrost_delay_time_setting_unit"), controller.recent_data[9], 209, true, items);
		}

        /// <summary>
        /// Air blow delay at address 210, with marker 0 for unused. LINTV499001 allows up to 21600
        /// seconds and the other keys up to 240. LINTV500001 takes 1 to 360 in the unit chosen at
        /// address 209, passing a scale of 60 in minute mode and 1 in second mode.
        /// </summary>
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
			if( controller.ProtocolKey == "UCSS3301LINTV499001" )
				SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtetupAirBlowAfterDefrosting.Text, Res2Str("sec"), 210, 1, string.Format("{0}:1~21600{1}", Res2Str("range"), Res2Str("sec")), 1, 21600, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
			else if( controller.ProtocolKey == "UCSS3301LINTV500001" )
			{
				string unit;
				double unit_scaler;
				if( controller.recent_data[9] == 0)
				{
					unit = Res2Str("sec");
					unit_scaler = 1;
				}
				else
				{
					unit = Res2Str("minute");
					unit_scaler = 60;
				}

				SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtetupAirBlowAfterDefrosting.Text, unit, 210, unit_scaler, 
															string.Format("{0}:1~360{1}", Res2Str("range"), unit), 1, 360, false, 0, Res2Str("unused"), controller.recent_data[10] == 0); 

			}
			else
            	SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtetupAirBlowAfterDefrosting.Text, Res2Str("sec"), 210, 1, string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec")), 1, 240, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
		}

		/// <summary>
		/// Cooling delay after defrost at address 213. It uses the same unit rule from
		/// recent_data[9] as the LINTV500001 branch of the air blow delay.
		/// </summary>
		private void btnSetupStartCoolingDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
		{
			string unit;
			double unit_scaler;
			if( controller.recent_data[9] == 0)
			{
				unit = Res2Str("sec");
				unit_scaler = 1;
			}
			else
			{
				unit = Res2Str("minute");
				unit_scaler = 60;
			}

			SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelayAfterDefrost.Text, unit, 213, unit_scaler, 
															string.Format("{0}:1~360{1}", Res2Str("range"), unit), 1, 360, false, 0, Res2Str("unused"), controller.recent_data[13] == 0);
		}

        /// <summary>
        /// The address 211 lists follow the same key split as UpdateUI: manual/auto for
        /// LZALLENIXRMV200001, manual/auto/mixing for LINTV400001, and two items for all other
        /// keys.
        /// </summary>
        private void btnSetupAirBlowControl_Cooling_Click(object sender, RoutedEventArgs e)
        {
			ListValueItems items = new ListValueItems();
			if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
			{
				items.Add(0, Res2Str("manual"));
				items.Add(1, Res2Str("auto"));
			}
			else if(controller.ProtocolKey == "UCSS3301LINTV400001")
			{
				items.Add(0, Res2Str("manual"));
				items.Add(1, Res2Str("auto"));
				items.Add(2, Res2Str("mixing"));
			}
			else
			{
				items.Add(0, "계속");
				items.Add(1, Res2Str("interlock2"));
			}
			SetupControllerListValue("냉동시 송풍제어", controller.recent_data[11], 211, true, items);
		}

		/// <summary>
		/// Edits address 212. Most keys use 0 as the LP marker and allow 1 up to 250 or 300
		/// seconds; LZALLENIXRMV200001 labels 0 as unused. DEFROSTV301001 takes a signed value from
		/// -255 to 300, matching the signed decoding in UpdateUI. Negatives are forced defrost
		/// times, 0 is LP and positives are pump down seconds.
		/// </summary>
		private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
		{
            if (controller.ProtocolKey == "UCSS3301XINTV221001" || controller.ProtocolKey == "UCSS3301ARREMOTEV324001" 
                || controller.ProtocolKey == "UCSS3301ZALSALIAV330001"
                )
				SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text,Res2Str("sec"), 212, 1, string.Format("{0}:1~300{1}", Res2Str("range"), Res2Str("sec")), 1, 300, true, 0, "LP", controller.recent_data[12] == 0);
			else if (controller.ProtocolKey == "UCSS3301LZALLENIXRMV200001")
				SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text,Res2Str("sec"), 212, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
            else if (controller.ProtocolKey == "UCSS3301DEFROSTV301001")
                ParameterSetupControllerValue(sender, Res2Str("sec"), 212, 1, string.Format("{0}: {1} : -1~-255, LP : 0,  {2} : 1~300{3}", Res2Str("range"), Res2Str("forced_defrost_time"), Res2Str("pump_down"), Res2Str("sec")), -255, 300);
			else
				SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text,Res2Str("sec"), 212, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        /// <summary>
        /// Edits address 214 with scale 10. The marker passed matches UpdateUI per key group: 0 for
        /// the LPTINTV keys, 4 for the interlock, remote and DEFROSTV301001 keys, and 1 for all
        /// others. The interlock group uses the heating set title, just as Init retitles that row.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
			if (controller == null) return;
			if (controller.ProtocolKey == "UCSS3301LPTINTV250001" || controller.ProtocolKey == "UCSS3301LPTINTV260001")
				SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text,"℃", (ushort)214, 10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9, false, 0, Res2Str("no_heating"), controller.recent_data[14] == 0);
            else if (controller.ProtocolKey == "UCSS3301XINTV221001" || controller.ProtocolKey == "UCSS3301ARREMOTEV324001"
                || controller.ProtocolKey == "UCSS3301ZALSALIAV330001"
                || controller.ProtocolKey == "UCSS3301DEFROSTV301001"
                )
            	SetupControllerValue_SingleMatchedValue(Res2Str("heating_set"), txtSetupHeatingTolerance.Text,"℃", (ushort)214, 10, string.Format("{0}:0.5~25.0℃", Res2Str("range")), 0.5, 25.0, false, 4, Res2Str("unused"), controller.recent_data[14] == 4);
			else
				SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text,"℃", (ushort)214, 10, string.Format("{0}:0.2~9.9℃", Res2Str("range")), 0.2, 9.9, false, 1, Res2Str("unused"), controller.recent_data[14] == 1);
        }

		/// <summary>
		/// Mixing run and stop times at 221 and 222 use the sender overload: 1 to 60 minutes, with
		/// 0 as unused.
		/// </summary>
		private void btnSetupMixingRunTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"),  221, 1, string.Format("{0}:1~60{1}", Res2Str("range"), Res2Str("minute")), 1, 60, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
		}
		
		private void btnSetupMixingStopTime_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"),  222, 1, string.Format("{0}:1~60{1}", Res2Str("range"), Res2Str("minute")), 1, 60, true, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }
		
		/// <summary>
		/// Defrost basis at 223 for LINTV400001: 0 is cycle, 1 is compressor run time.
		/// </summary>
		private void btnSetupDefrosting_Click(object sender, RoutedEventArgs e)
        {
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("cycle"));
			items.Add(1, Res2Str("comp_run_time"));
			SetupControllerListValue(sender, controller.recent_data[23], 223, true, items);
		}
		
		private void btnSetupAirBlowingOnDefrost_Click(object sender, RoutedEventArgs e)
		{
			//GARTEVEX3301XINTV221001 Version 인터락 버전 추가
            //GARTEVEX3301ZALSALIAV330001 V3.3 Window 7 Ver
            ListValueItems items = new ListValueItems();
			// Both keys keep this flag at address 209, which UpdateUI reads.
			items.Add(0, "OFF");
			items.Add(1, "ON");
            if (controller.ProtocolKey == "UCSS3301ZALSALIAV330001")
			    SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
            else
			    SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

		/// <summary>
		/// Power is toggled through address 215, using the current recent_data[15] and bit 0x01.
		/// UpdateUI reads the same bit from data[34] for imgPower.
		/// </summary>
		private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

            SetupChangePowerValue(215, (ushort)controller.recent_data[15], 1);
		}

		/// <summary>
		/// Forced defrost writes the same address 215 with bit 0x02, the bit that drives
		/// imgForcedDefrost and the defrost LED.
		/// </summary>
		private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

            SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 2);
		}
		#endregion

		/// <summary>
		/// Fan stop alarm delay for LPTINTV260001 at address 207: 1 to 250 seconds, with 0 shown as
		/// unused.
		/// </summary>
		private void btnSetupAlarmFan_Click(object sender, RoutedEventArgs e)
		{
			string unit = Res2Str("sec");
			string range_template = string.Format("{0}:1~250{1}", Res2Str("range"), unit);
			SetupControllerValue_SingleMatchedValue(sender, unit, 207, 1, range_template, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
		}

		/// <summary>
		/// Pump down 2 mode at address 221: 0 is normal, 1 is continuity.
		/// </summary>
		private void btnSetupPumpDown2_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems items = new ListValueItems();
			items.Add(0, Res2Str("normal"));
			items.Add(1, Res2Str("continuity"));
			SetupControllerListValue(sender, controller.recent_data[21], 221, true, items);
		}


        /// <summary>
        /// Returns the view to a blank state. Animations stop, the power image and all status and
        /// warning LEDs get value and mask 0, and the main settings texts are emptied. Rows that
        /// only some keys show, such as the mixing times or limits, are not cleared here.
        /// </summary>
        public override void InitializeUI()
        {
			RunAnimation(ani, false);

			SetImagePowerButton(imgPower, 0, 0);

			SetLEDForSystem(0, 0, imgSystemDefrost);
			SetLEDForSystem(0, 0, imgSystemSol);
			SetLEDForSystem(0, 0, imgSystemComp);
			SetLEDForSystem(0, 0, imgSystemFan);
			SetLEDForSystem(0, 0, imgSystemDefrostHeater);
			SetLEDForSystem(0, 0, imgSystemRoomHeater);

			SetLEDForSystem(0, 0, imgWarnSensor);
			SetLEDForSystem(0, 0, imgWarnLowTemper);
			SetLEDForSystem(0, 0, imgWarnHiTemper);
			SetLEDForSystem(0, 0, imgWarnComp);
			SetLEDForSystem(0, 0, imgWarnFan);
			SetLEDForSystem(0, 0, imgWarnLP);
			SetLEDForSystem(0, 0, imgWarnLPUnstabled);

			UpdateTextBlock(txtSetupTemperMainPanel, "");
			UpdateTextBlock(txtCurTemperMainPanel, "");
			UpdateTextBlock(txtSetupTemper, "");
			UpdateTextBlock(txtSetupToleranceTemper, "");
			UpdateTextBlock(txtSetupDefrostCycle, "");
			UpdateTextBlock(txtSetupDefrostTime, "");
			UpdateTextBlock(txtSetupSensorTolerance, "");
			UpdateTextBlock(txtSetupLowTemper, "");
			UpdateTextBlock(txtSetupHiTemper, "");
			UpdateTextBlock(txtSetupDefrostType, "");
			UpdateTextBlock(txtetupAirBlowAfterDefrosting, "");
			UpdateTextBlock(txtSetupAirBlowControl_Cooling, "");
			UpdateTextBlock(txtSetupPumpDown, "");
			UpdateTextBlock(txtSetupHeatingTolerance, "");
        }

        /// <summary>
        /// Unpacks a schedule edit from the chart. Bytes 0-1 hold the converter id in machine
        /// order, and bytes 2 to 6 hold controller id, equipment number, slot count, hour and
        /// minute. The buffer needs at least seven bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
			byte controller_id = 0x00;
			byte eqpno = 0x00;
			byte count = 0x00;
			byte hour = 0x00;
			byte min = 0x00;

			converter_id = BitConverter.ToUInt16(buffer, 0);
			controller_id = buffer[2];
			eqpno = buffer[3];
			count = buffer[4];
			hour = buffer[5];
			min = buffer[6];

			SetDefrostTimeForDWController(converter_id, controller_id, eqpno, count, hour, min);
        }

        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {

            try
            {
                if (controller != null)
                {

                    UInt16 startAddr = 0;
                    // Slot count 1 maps to address 224, up to 10 at 233, the same addresses
                    // UpdateUI reads for the chart. startAddr stays 0 for any other count.
                    switch (count)
                    {
                        case 1: startAddr = 224; break;
                        case 2: startAddr = 225; break;
                        case 3: startAddr = 226; break;
                        case 4: startAddr = 227; break;
                        case 5: startAddr = 228; break;
                        case 6: startAddr = 229; break;
                        case 7: startAddr = 230; break;
                        case 8: startAddr = 231; break;
                        case 9: startAddr = 232; break;
                        case 10: startAddr = 233; break;
                    }

                    byte[] buf = new byte[2];
                    // Hour becomes the high byte and minute the low byte on a little-endian
                    // machine, e.g. 06:30 gives 0x061E = 1566.
                    buf[1] = hour;
                    buf[0] = minute;
                    UInt16 time = BitConverter.ToUInt16(buf, 0);

                    // The format string receives the slot count, hour and minute.
                    string message = string.Format(Res2Str("defrost_time_range_format"), count, hour, minute);

                    SetValueForController(startAddr, (double)time, message);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is created each time. The field is set before ShowDialog so UpdateUI
            // can fill the chart while the modal dialog runs, and cleared after it closes so later
            // frames skip the schedule block.
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Edits made in the chart come back through ChangeDefrostTime and are written to
            // addresses 224 to 233.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Defrost step count at address 222: 1 to 10, with 0 as unused.
        /// </summary>
        private void btnSetupDefrostStep_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("step_2");
            string range_template = string.Format("{0}:1~10{1}", Res2Str("range"), unit);
            SetupControllerValue_SingleMatchedValue(sender, unit, 222, 1, range_template, 1, 10, false, 0, Res2Str("unused"), controller.recent_data[22] == 0);
        }

        /// <summary>
        /// Defrost start condition at 223: 0 is cycle, 1 is time.
        /// </summary>
        private void btnSetupStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("time"));
            SetupControllerListValue(sender, controller.recent_data[23], 223, false, items);
        }

        /// <summary>
        /// The upper limit at 235 may range from the current lower limit at 234 up to 45.0℃, e.g. a
        /// stored -200 gives -20.0 to 45.0℃.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null) return;

            double min = CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;

            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTempUpperLimit.Text, "℃", (ushort)235, 10, string.Format("{0}:{1:F1}~45.0℃", Res2Str("range"), min), min, 45.0);
        }

        /// <summary>
        /// The lower limit at 234 may range from -45.0℃ up to the current upper limit at 235, so
        /// each limit's dialog range is bounded by the other.
        /// </summary>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null) return;

            double max = CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1;
            
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTempLowerLimit.Text, "℃", (ushort)234, 10, string.Format("{0}:-45.0~{1:F1}℃", Res2Str("range"), max), -45.0, max);
        }
    }
}
