/*
 * Handles the warning and unit setup buttons of this detail view. Each click handler gathers a
 * label, the value now shown or last read from the controller, a unit, a parameter number and
 * limits, and passes them to one of the setup helpers. Numeric entries use
 * ParameterSetupControllerValue, SetupControllerValue or SetupControllerValue_SingleMatchedValue.
 * Choice entries build a ListValueItems table of codes and labels for SetupControllerListValue.
 * Handlers keep no state of their own, so clicks can come in any order.
 */
using System.Windows;
using System.Windows.Controls;

using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
	/// <summary>
	/// DV_SCCoolerBitzer4cyclesMultiV123.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class DV_SCCoolerBitzer4cyclesMultiV123 : BaseDetailView
	{
		/// <summary>
		/// A scale of 1 passes whole seconds within 1 to 600.
		/// </summary>
		private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupWarnDPDelay.Text, Res2Str("sec"), 416, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
		}

		/// <summary>
		/// Wherever recent_data is read here, its index is the parameter number minus 200, so
		/// parameter 417 reads recent_data[217].
		/// </summary>
		private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
		{
			// -451.0 is passed as the matched value labelled unused, and the last flag is true
			// when the stored value already equals -451.
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", 417, 10, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0,
				true, -451.0, Res2Str("unused"), controller.recent_data[217] == -451);
		}

		private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", 418, 10, Range2Str("-45.0~100.0", "℃"), -50.0, 100.0,
				true, -451.0, Res2Str("unused"), controller.recent_data[218] == -451);
		}

		/// <summary>
		/// Code 0 maps to OFS and 1 to MPV. The current code comes from recent_data[313] for
		/// parameter 513.
		/// </summary>
		private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, "OFS");
			listValueItems.Add(1, "MPV");

			SetupControllerListValue("DI6", controller.recent_data[313], 513, true, listValueItems);
		}


		private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
		{
			// Passes sender instead of a label and text, and a fixed range string instead of
			// Range2Str. Zero is the matched value shown as unused.
			SetupControllerValue_SingleMatchedValue(sender, "℃", 514, 10.0, "0~150.0℃", 0.0, 150.0,
				true, 0, Res2Str("unused"), controller.recent_data[314] == 0);
		}

		/// <summary>
		/// Same pattern as the oil high temperature handler, with a range of 0 to 20.0 and
		/// parameter 515.
		/// </summary>
		private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue(sender, "℃", 515, 10.0, "0~20.0℃", 0.0, 20.0,
				// 0 인 경우 unused로 인식
				true, 0, Res2Str("unused"), controller.recent_data[315] == 0);
		}

		/// <summary>
		/// Three codes, 0 to 2, choose time, pressure or both.
		/// </summary>
		private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, Res2Str("time"));
			listValueItems.Add(1, Res2Str("pressure"));
			listValueItems.Add(2, Res2Str("time_press"));

			SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[316], 516, true, listValueItems);
		}

		private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
		{
			// -11.0 is the matched value, flagged when recent_data[317] equals -11.
			SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupWarnLP.Text, "bar", 517, 10, Range2Str("-1.1~10.0", "bar"), -1.1, 10.0,
				true, -11.0, Res2Str("unused"), controller.recent_data[317] == -11);
		}

		private void btnSetupWarnLPtime_Click(object sender, RoutedEventArgs e)
		{
			ParameterSetupControllerValue("저압경보시간", txtSetupWarnLPtime.Text, Res2Str("sec"), 518, 1, Range2Str("1~600", Res2Str("sec")), 1, 600);
		}

		private void btnSetupWarnLPDev_Click(object sender, RoutedEventArgs e)
		{
			SetupControllerValue_SingleMatchedValue("저압경보편차", txtSetupWarnLPDev.Text, "bar", 519, 10, Range2Str("0~5.0", "bar"), 0.0, 5.0,
				true, 0, Res2Str("unused"), controller.recent_data[319] == 0);
		}

		/// <summary>
		/// UNIT2, UNIT3 and UNIT4 share parameter 520 with masks 0x01, 0x02 and 0x04. Each passes
		/// its mask and getMaskValue of that mask.
		/// </summary>
		private void btnUNIT2used_Click(object sender, RoutedEventArgs e)
		{
			const ushort bitMask = 0x01;
			SettingParameterBitValue("UNIT2", 520, bitMask, (ushort)getMaskValue(bitMask), Res2Str("used"), Res2Str("unused"));
		}

		private void btnUNIT3used_Click(object sender, RoutedEventArgs e)
		{
			const ushort bitMask = 0x02;
			SettingParameterBitValue("UNIT3", 520, bitMask, (ushort)getMaskValue(bitMask), Res2Str("used"), Res2Str("unused"));
		}

		private void btnUNIT4used_Click(object sender, RoutedEventArgs e)
		{
			const ushort bitMask = 0x04;
			SettingParameterBitValue("UNIT4", 520, bitMask, (ushort)getMaskValue(bitMask), Res2Str("used"), Res2Str("unused"));
		}

		private void btnUNITdelay_Click(object sender, RoutedEventArgs e)
		{
			// The unit argument is the literal "sec", while the range text uses Res2Str.
			SetupControllerValue("UNIT지연시간", txtSetupUNITdelay.Text, "sec", 522, 1, Range2Str("1~250", Res2Str("sec")), 1, 250);
		}

		private void btnSetupdatamode_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, "기본");
			listValueItems.Add(1, "엔지니어");

			SetupControllerListValue("설정데이터모드", controller.recent_data[323], 523, true, listValueItems);
		}

		private void btnComunicationerror_Click(object sender, RoutedEventArgs e)
		{
			// Accepts only 10 to 20, with a scale of 1.
			SetupControllerValue("통신에러카운트", txtSetupErrorcount.Text, "sec", 524, 1, Range2Str("10~20", Res2Str("sec")), 10, 20);
		}

		/// <summary>
		/// Codes 0 and 1 come from recent_data[325] for parameter 525.
		/// </summary>
		private void btnSensorDisplay_Click(object sender, RoutedEventArgs e)
		{
			ListValueItems listValueItems = new ListValueItems();
			listValueItems.Add(0, "개별표시");
			listValueItems.Add(1, "UNIT1");

			SetupControllerListValue("센서표시설정", controller.recent_data[325], 525, true, listValueItems);
		}
	}
}
